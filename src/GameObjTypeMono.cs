/*
 * Component that tags a GameObject with a serialized GameObjType value.
 */
using UnityEngine;

public class GameObjTypeMono : MonoBehaviour
{
    public GameObjType gameObjType;
}
