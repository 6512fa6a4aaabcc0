/*
 * Defines the ad contracts. IAdListener receives each ad callback with the placement id and
 * reports its own name, type and whether it is in use. IAdMgr loads and shows ads by placement id,
 * and IsLoad lets a caller check a placement before showing it.
 */
using LanvoVan.Scripts.Ad.Constants;

namespace LanvoVan.Scripts.Ad.Interface
{
    public interface IAdListener
    {
        void OnAdLoadFailed(string adPlaceId);
        void OnAdLoading(string adPlaceId);
        void OnAdLoadSuccess(string adPlaceId);
        void OnAdShowed(string adPlaceId);
        void OnAdShowFailed(string adPlaceId);
        void OnAdClicked(string adPlaceId);
        void OnAdClosed(string adPlaceId);
        void OnAdRewarded(string adPlaceId);
        string GetAdName();
        AdType GetAdType();
        bool CheckInUse();
        void Dispose();
    }

    public interface IAdMgr
    {
        void Init();
        void LoadRewardAd(string adPlaceId);
        void ShowRewardAd(string adPlaceId);
        void LoadBannerAd(string adPlaceId);
        void ShowBannerAd(string adPlaceId);
        /// <summary>
        /// Only banner and native ads have a Hide call; reward and interstitial ads have only Load
        /// and Show.
        /// </summary>
        void HideBannerAd(string adPlaceId);
        void LoadInterAd(string adPlaceId);
        void ShowInterAd(string adPlaceId);
        void LoadNativeAd(string adPlaceId);
        void ShowNativeAd(string adPlaceId);
        void HideNativeAd(string adPlaceId);
        bool IsLoad(string adPlaceId);
    }
}

namespace LanvoVan.Scripts.Ad.Mgr
{
    public delegate void DormezoAdDelegate(DormezoAdCallBack callBack);
}
