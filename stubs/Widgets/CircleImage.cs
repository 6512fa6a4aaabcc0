// Stand-in for the asset-store CircleImage widget (an Image drawn as a circle): here a plain Image.
using UnityEngine.UI;

public class CircleImage : Image
{
}
