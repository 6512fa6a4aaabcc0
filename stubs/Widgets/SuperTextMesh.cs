// Stand-in for the asset-store Super Text Mesh widget: it keeps its text and draws nothing.
using UnityEngine;

public class SuperTextMesh : MonoBehaviour
{
    public string text;
}
