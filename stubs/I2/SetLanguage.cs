// Stand-in for I2 Localization's SetLanguage component (I2.Loc): makes its language the current one.
using UnityEngine;

namespace I2.Loc
{
    public class SetLanguage : MonoBehaviour
    {
        public string _Language;

        public void ApplyLanguage()
        {
            LocalizationManager.CurrentLanguage = _Language;
        }
    }
}
