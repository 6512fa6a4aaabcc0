/*
 * A Text whose str property treats the assigned value as a translation key, showing the
 * translation or the raw value when none exists. AssignDefaultFont loads the font from Resources.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

namespace Sources.Mono.Widgets
{
    public class TapText : Text
    {
        internal void AssignDefaultFont()
        {
            var fontPath = "Font/Roboto-Condensed";
            this.font = Resources.Load(fontPath, typeof(Font)) as Font;
        }

        public virtual string str
        {
            get
            {
                return m_Text;
            }

            set
            {
                
                if (string.IsNullOrEmpty(value))
                {
                    if (string.IsNullOrEmpty(m_Text))
                        return;
                    m_Text = "";
                    SetVerticesDirty();
                }
                else if (m_Text != value)
                {
                    // For example, str = "NoName" shows its translation if one exists, else
                    // "NoName". m_Text holds the translated text, so setting again a key whose
                    // translation differs from the key translates it again.
                    string text = LocalizationManager.GetTranslation(value);
                    m_Text = string.IsNullOrEmpty(text) ? value : text;
                    SetVerticesDirty();
                    SetLayoutDirty();
                }
            }

        }
    }
}
