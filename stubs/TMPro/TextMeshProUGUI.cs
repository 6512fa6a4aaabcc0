// Stand-in for TextMesh Pro's UI text (TMPro.TextMeshProUGUI): the game only names the type.
using UnityEngine.UI;

namespace TMPro
{
    public class TextMeshProUGUI : MaskableGraphic
    {
    }
}
