using System;
using UnityEngine;

namespace Sources.Mono.Utils
{
    public class TextUtils
    {
        public static void SetTextWithEllipsis(UnityEngine.UI.Text txt, string value)
        {
            // Spaces become '^' while measuring, so the generator does not treat them as break
            // points. They are restored before display, which also turns any '^' in the input into
            // a space.
            value = ReplaceSpace(value);
            
            UnityEngine.UI.Text fullTxt = txt.GetComponent<UnityEngine.UI.Text>();
            TextGenerator generator = new TextGenerator();
            RectTransform rectTransformFullTxt = fullTxt.GetComponent<RectTransform>();
            TextGenerationSettings set = fullTxt.GetGenerationSettings(rectTransformFullTxt.rect.size);
            generator.Populate(value, set);
            int numberOfCharactersThatWillActuallyRender = generator.characterCountVisible;
            string finalText = value;
            
            // Cuts three characters below the visible count and adds one ellipsis. For example,
            // with 20 of 25 characters visible, the first 17 characters plus "…" are shown. With
            // fewer than three characters visible, only the ellipsis is shown.
            if (value.Length > numberOfCharactersThatWillActuallyRender)
           {
               finalText = value.Substring(0, Math.Max(0, numberOfCharactersThatWillActuallyRender - 3));
               finalText += "…";
           }

            finalText = ReplaceSpaceBack(finalText);
            
            fullTxt.text = finalText;
        }

        public static string ReplaceSpace(string sourceStr)
        {
            return sourceStr.Replace(" ", "^");
        }

        public static string ReplaceSpaceBack(string sourceStr)
        {
            return sourceStr.Replace("^", " ");
        }
    }
}
