/*
 * Shows the configured VIP description on start, and OnLink opens the configured privacy policy
 * URL.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Sources.Mono.Views.Ui.VipUI
{
    public class VipPrivacyPolicyPanel : MonoBehaviour
    {
        public Text descText;

        void Start()
        {
            descText.text = Contexts.sharedInstance.config.vipDescription.value;
        }

        public void OnLink()
        {
            Application.OpenURL(Contexts.sharedInstance.config.vipPrivacyPolicyUrl.value);
        }
    }
}
