/*
 * Implements IAdMgr for the editor by reporting, at once and with no native SDK, the events a
 * successful ad would produce. Each event is passed to AdMgr.OnAdEvent as its string name from
 * GetEventName. Show calls emit several events in a fixed order, and IsLoad always answers true.
 */
using LanvoVan.Scripts.Ad.Constants;
using LanvoVan.Scripts.Ad.Interface;
using UnityEngine;

namespace LanvoVan.Scripts.Ad.Mgr
{
    public class EditorAdMgr : IAdMgr
    {
        /// <summary>
        /// Nothing to set up here, because no native SDK is used.
        /// </summary>
        public void Init()
        {
        }

        public void LoadRewardAd(string adPlaceId)
        {
            AdMgr.OnAdEvent(AdType.REWARD, AdEventType.ON_AD_LOADED.GetEventName(), adPlaceId);
        }

        /// <summary>
        /// The order is showed, then rewarded, then closed. The reward is reported before the
        /// close, within this one call.
        /// </summary>
        public void ShowRewardAd(string adPlaceId)
        {
            AdMgr.OnAdEvent(AdType.REWARD, AdEventType.ON_AD_SHOWED.GetEventName(), adPlaceId);
            AdMgr.OnAdEvent(AdType.REWARD, AdEventType.ON_AD_REWARDED.GetEventName(), adPlaceId);
            AdMgr.OnAdEvent(AdType.REWARD, AdEventType.ON_AD_CLOSED.GetEventName(), adPlaceId);
        }

        public void LoadBannerAd(string adPlaceId)
        {
            AdMgr.OnAdEvent(AdType.BANNER, AdEventType.ON_AD_LOADED.GetEventName(), adPlaceId);
        }

        public void ShowBannerAd(string adPlaceId)
        {
            AdMgr.OnAdEvent(AdType.BANNER, AdEventType.ON_AD_SHOWED.GetEventName(), adPlaceId);
        }

        /// <summary>
        /// Hiding a banner is reported as ON_AD_CLOSED, since there is no separate hide event.
        /// </summary>
        public void HideBannerAd(string adPlaceId)
        {
            AdMgr.OnAdEvent(AdType.BANNER, AdEventType.ON_AD_CLOSED.GetEventName(), adPlaceId);
        }

        public void LoadInterAd(string adPlaceId)
        {
            AdMgr.OnAdEvent(AdType.INTER, AdEventType.ON_AD_LOADED.GetEventName(), adPlaceId);
        }

        /// <summary>
        /// Interstitials report showed and then closed, with no reward event.
        /// </summary>
        public void ShowInterAd(string adPlaceId)
        {
            AdMgr.OnAdEvent(AdType.INTER, AdEventType.ON_AD_SHOWED.GetEventName(), adPlaceId);
            AdMgr.OnAdEvent(AdType.INTER, AdEventType.ON_AD_CLOSED.GetEventName(), adPlaceId);
        }

        public void LoadNativeAd(string adPlaceId)
        {
            AdMgr.OnAdEvent(AdType.NATIVE, AdEventType.ON_AD_LOADED.GetEventName(), adPlaceId);
        }

        public void ShowNativeAd(string adPlaceId)
        {
            AdMgr.OnAdEvent(AdType.NATIVE, AdEventType.ON_AD_SHOWED.GetEventName(), adPlaceId);
            AdMgr.OnAdEvent(AdType.NATIVE, AdEventType.ON_AD_CLOSED.GetEventName(), adPlaceId);
        }

        public void HideNativeAd(string adPlaceId)
        {
            AdMgr.OnAdEvent(AdType.NATIVE, AdEventType.ON_AD_CLOSED.GetEventName(), adPlaceId);
        }

        /// <summary>
        /// Because this always returns true, callers that check IsLoad before showing never go down
        /// a load-and-wait path in the editor.
        /// </summary>
        public bool IsLoad(string adPlaceId)
        {
            return true;
        }
    }
}
