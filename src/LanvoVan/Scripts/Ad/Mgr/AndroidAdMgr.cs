/*
 * Implements IAdMgr on Android by forwarding each call to a static method of the same name on a
 * Java helper class through Unity's AndroidJavaClass bridge, passing the placement id unchanged.
 * Only IsLoad returns a value, a boolean read back from Java. A private helper chains IsLoad,
 * LoadRewardAd and ShowRewardAd with timed retries so that a reward ad is shown even when it was
 * not loaded beforehand.
 */
using UnityEngine;

namespace LanvoVan.Scripts.Ad.Mgr
{
    using LanvoVan.Scripts.Ad.Constants;
    using LanvoVan.Scripts.Ad.Interface;
    using LanvoVan.Scripts.Utils.Task;

    public class AndroidAdMgr : IAdMgr
    {
        private const string JAVA_CLASS = "com.dormezo.dormezo_library.ad.AdHelper";

        /// <summary>
        /// Static and readonly, so one Java class handle is created when this type's statics are
        /// first used and is shared by every instance.
        /// </summary>
        private static readonly AndroidJavaClass JC = new AndroidJavaClass(JAVA_CLASS);

        public void Init()
        {
            JC.CallStatic("Init");
        }

        //Reward
        public void LoadRewardAd(string adPlaceId)
        {
            JC.CallStatic("LoadRewardAd", adPlaceId);
        }


        public void ShowRewardAd(string adPlaceId)
        {
            JC.CallStatic("ShowRewardAd", adPlaceId);
        }

        //Banner
        public void LoadBannerAd(string adPlaceId)
        {
            JC.CallStatic("LoadBannerAd", adPlaceId);
        }

        public void ShowBannerAd(string adPlaceId)
        {
            JC.CallStatic("ShowBannerAd", adPlaceId);
        }

        public void HideBannerAd(string adPlaceId)
        {
            JC.CallStatic("HideBannerAd", adPlaceId);
        }

        //Inter
        public void LoadInterAd(string adPlaceId)
        {
            JC.CallStatic("LoadInterAd", adPlaceId);
        }


        public void ShowInterAd(string adPlaceId)
        {
            JC.CallStatic("ShowInterAd", adPlaceId);
        }

        //Native
        public void LoadNativeAd(string adPlaceId)
        {
            JC.CallStatic("LoadNativeAd", adPlaceId);
        }

        public void ShowNativeAd(string adPlaceId)
        {
            JC.CallStatic("ShowNativeAd", adPlaceId);
        }

        public void HideNativeAd(string adPlaceId)
        {
            JC.CallStatic("HideNativeAd", adPlaceId);
        }

        //IsLoad
        public bool IsLoad(string adPlaceId)
        {
            // CallStatic<bool> converts the Java method's boolean result into a C# bool.
            return JC.CallStatic<bool>("IsLoad", adPlaceId);
        }

        /// <summary>
        /// Shows at once if the ad is already loaded. Otherwise it reports ON_AD_LOADING, requests
        /// a load, and checks again after 1000 milliseconds. If the ad is still not ready, it waits
        /// another 1000 milliseconds and then shows it. The show call therefore happens at most
        /// about two seconds after the first check.
        /// </summary>
        private void DoShowRewardWithLoad(string adPlaceId)
        {
            var hadLoad = this.IsLoad(adPlaceId);
            if (hadLoad)
            {
                this.ShowRewardAd(adPlaceId);
            }
            else
            {
                // The loading event is reported before the load request, so listeners see it
                // before any load result.
                AdMgr.OnAdEvent(AdType.REWARD, AdEventType.ON_AD_LOADING, adPlaceId);
                LoadRewardAd(adPlaceId);
                GameTaskUtil.instance.AddTimeTask(() =>
                {
                    hadLoad = this.IsLoad(adPlaceId);
                    if (!hadLoad)
                    {
                        // This second attempt does not call IsLoad again. ShowRewardAd runs
                        // whether or not the load has finished.
                        GameTaskUtil.instance.AddTimeTask(() => { this.ShowRewardAd(adPlaceId); }, 1000, 1,
                            PeTimeEnum.MILLISECOND);
                    }
                    else
                    {
                        this.ShowRewardAd(adPlaceId);
                    }
                }, 1000, 1, PeTimeEnum.MILLISECOND);
            }
        }
    }
}
