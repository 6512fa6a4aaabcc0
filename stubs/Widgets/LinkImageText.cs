// Stand-in for the asset-store LinkImageText widget (a Text with inline images and links): here a
// plain Text.
using UnityEngine.UI;

public class LinkImageText : Text
{
}
