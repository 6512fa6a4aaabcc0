// Stand-in for the phone's ad SDK (Java class com.dormezo.dormezo_library.ad.AdHelper): every ad
// plays at once and its events go back to "NativeReceiver" as "DormezoAdMsg%adName%event%placeId".
using UnityEngine;

namespace Native
{
    [AndroidNative("com.dormezo.dormezo_library.ad.AdHelper")]
    public static class AdHelper
    {
        static bool s_Ready;

        /// <summary>Ads are served only when the SDK was started with its configs first.</summary>
        public static void Init()
        {
            s_Ready = SDKHelper.initialized;
            Debug.Log("AdHelper Init: " + (s_Ready ? "ready" : "no SDK config"));
        }

        public static void ShowRewardAd(string adPlaceId)
        {
            if (Show("rewardAd", adPlaceId))
            {
                Report("rewardAd", "OnAdRewarded", adPlaceId);
                Report("rewardAd", "OnAdClosed", adPlaceId);
            }
        }

        public static void ShowInterAd(string adPlaceId)
        {
            if (Show("interstitialAd", adPlaceId))
            {
                Report("interstitialAd", "OnAdClosed", adPlaceId);
            }
        }

        static bool Show(string adName, string adPlaceId)
        {
            Report(adName, s_Ready ? "OnAdShowed" : "OnAdShowFailed", adPlaceId);
            return s_Ready;
        }

        static void Report(string adName, string eventName, string adPlaceId)
        {
            Engine.SendMessage("NativeReceiver", "OnNativeCallBack", "DormezoAdMsg%" + adName + "%" + eventName + "%" + adPlaceId);
        }
    }
}
