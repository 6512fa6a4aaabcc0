/*
 * Declares string-carrying ad signals and static wrappers that pass ad requests to AdUtils, where
 * interstitial ads are skipped whenever billing marks the user as VIP.
 */
using deVoid.Utils;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Sources.Mono.Utils
{
    public class AdRewardSignal: ASignal <string>{}
    public class AdCloseSignal: ASignal <string>{}
    public class AdPlayer
    {
        public static void ShowRewardAd(string adPlaceId)
        {
            AdUtils.ShowRewardAd(adPlaceId);
        }

        public static void ShowInterstitialAd(string adPlaceId)
        {
            if (Contexts.sharedInstance.billing.isVip)
            {
                return;
            }
            AdUtils.ShowInterAd(adPlaceId);
        }
    }
}
