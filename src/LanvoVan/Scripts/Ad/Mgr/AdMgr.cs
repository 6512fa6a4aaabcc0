/*
 * Singleton facade that forwards every load, show and hide call to an AndroidAdMgr and adds a
 * timed banner refresh. A static dictionary keyed by AdType holds multicast callbacks. The
 * OnAdEvent overloads turn name or event strings into AdType and AdEventType and build one
 * DormezoAdCallBack. They invoke that type's callbacks first and then those under AdType.NONE.
 * Showing a banner schedules a repeating task that shows it again, which reschedules the task, and
 * hiding cancels the task before hiding.
 */
using System.Collections.Generic;
using LanvoVan.Scripts.Ad.Constants;
using LanvoVan.Scripts.Ad.Interface;
using LanvoVan.Scripts.Common;
using LanvoVan.Scripts.Utils.Task;

namespace LanvoVan.Scripts.Ad.Mgr
{
    public class AdMgr : IAdMgr
    {
        private AdMgr() { }

        private static readonly IAdMgr AD_MGR = new AndroidAdMgr();

        public static readonly AdMgr INSTANCE = new();

        /// <summary>
        /// The value -1 means no refresh task is scheduled, and StopBannerAutoRefresh returns early
        /// on it.
        /// </summary>
        private int bannerRefreshTaskId = -1;
        
        #region ListenerFunc
        
        private static readonly Dictionary<AdType, DormezoAdDelegate> ON_AD_CALL_BACK_DICT = new();

        public static void AddListener(AdType adType, DormezoAdDelegate callBack)
        {
            // A later registration for the same type is combined into the existing multicast
            // delegate, so adding one delegate twice makes it fire twice per event.
            if (ON_AD_CALL_BACK_DICT.ContainsKey(adType))
            {
                ON_AD_CALL_BACK_DICT[adType] += callBack;
                return;
            }
            ON_AD_CALL_BACK_DICT.Add(adType, callBack);
        }

        public static void RemoveListener(AdType adType, DormezoAdDelegate callBack)
        {
            if (!ON_AD_CALL_BACK_DICT.ContainsKey(adType))
            {
                return;
            }
            // Removing the last delegate leaves the key mapped to null rather than deleting it,
            // which is why OnAdEvent uses ?.Invoke.
            ON_AD_CALL_BACK_DICT[adType] -= callBack;
        }

        public static void ClearListener(AdType adType)
        {
            if (!ON_AD_CALL_BACK_DICT.ContainsKey(adType))
            {
                return;
            }
            // Drops every callback for the type at once, unlike RemoveListener.
            ON_AD_CALL_BACK_DICT.Remove(adType);
        }

        public static void OnAdEvent(string adName, string eventName, string adPlaceId, string extra = "")
        {
            var eventType = AdEventTypeHelper.GetEventTypeWithName(eventName);
            OnAdEvent(adName, eventType, adPlaceId, extra);
        }

        public static void OnAdEvent(string adName, AdEventType eventType, string adPlaceId, string extra = "")
        {
            OnAdEvent(AdTypeHelper.GetTypeWithName(adName), eventType, adPlaceId, extra);
        }

        public static void OnAdEvent(AdType type, string eventName, string adPlaceId, string extra = "")
        {
            var eventType = AdEventTypeHelper.GetEventTypeWithName(eventName);
            OnAdEvent(type, eventType, adPlaceId, extra);
        }

        /// <summary>
        /// Every other overload ends here once name strings have been resolved to enum values.
        /// </summary>
        public static void OnAdEvent(AdType type, AdEventType eventType, string adPlaceId, string extra = "")
        {
            DormezoLogger.LogFormat("LanvoVan AdMgr =====> OnAdEvent: {0}//{1}//{2}", type, AdEventTypeHelper.GetEventName(eventType), adPlaceId);
            DormezoAdCallBack callBack = new DormezoAdCallBack(type, eventType, adPlaceId, extra);
            if (ON_AD_CALL_BACK_DICT.ContainsKey(type))
            {
                ON_AD_CALL_BACK_DICT[type]?.Invoke(callBack);
            }
            // AD_TYPE_NONE callBack is global.
            if (ON_AD_CALL_BACK_DICT.ContainsKey(AdType.NONE))
            {
                // Callbacks under NONE act as global listeners and receive every event, after the
                // type-specific ones.
                ON_AD_CALL_BACK_DICT[AdType.NONE]?.Invoke(callBack);
            }
        }

        #endregion

        public void Init()
        {
            AD_MGR.Init();
        }

        public void LoadRewardAd(string adPlaceId)
        {
            AD_MGR.LoadRewardAd(adPlaceId);
        }

        public void ShowRewardAd(string adPlaceId)
        {
            AD_MGR.ShowRewardAd(adPlaceId);
        }
        
        public void LoadBannerAd(string adPlaceId)
        {
            AD_MGR.LoadBannerAd(adPlaceId);
        }

        public void ShowBannerAd(string adPlaceId)
        {
            AD_MGR.ShowBannerAd(adPlaceId);
            // Each show, including those the refresh task triggers, restarts the timer, so the
            // interval counts from the latest show.
            StartBannerAutoRefresh(adPlaceId, 60);
        }

        public void HideBannerAd(string adPlaceId)
        {
            // Cancelling first keeps a pending refresh from showing the banner again after it is
            // hidden.
            StopBannerAutoRefresh();
            AD_MGR.HideBannerAd(adPlaceId);
        }
        
        public void LoadInterAd(string adPlaceId)
        {
            AD_MGR.LoadInterAd(adPlaceId);
        }

        public void ShowInterAd(string adPlaceId)
        {
            AD_MGR.ShowInterAd(adPlaceId);
        }
        
        public void LoadNativeAd(string adPlaceId)
        {
            AD_MGR.LoadNativeAd(adPlaceId);
        }

        public void ShowNativeAd(string adPlaceId)
        {
            AD_MGR.ShowNativeAd(adPlaceId);
        }

        public void HideNativeAd(string adPlaceId)
        {
            AD_MGR.HideNativeAd(adPlaceId);
        }
        
        public bool IsLoad(string adPlaceId)
        {
            return AD_MGR.IsLoad(adPlaceId);
        }

        public void StartBannerAutoRefresh(string adPlaceId, int interval)
        {
            StopBannerAutoRefresh();
            // The interval is in seconds and converted to milliseconds, so the 60 passed by
            // ShowBannerAd becomes 60000.
            bannerRefreshTaskId = GameTaskUtil.instance.AddTimeTask(() => DoRealRefresh(adPlaceId), interval * 1000, -1,  PeTimeEnum.MILLISECOND);
        }

        private void DoRealRefresh(string adPlaceId)
        {
            // Refreshing through ShowBannerAd also replaces the task via StartBannerAutoRefresh,
            // so only one refresh task id is held at a time.
            ShowBannerAd(adPlaceId);
        }
        
        public void StopBannerAutoRefresh()
        {
            if (bannerRefreshTaskId == -1)
            {
                return;
            }

            // Deletion is skipped when the task utility instance is gone, but the id is still
            // reset to -1.
            if (GameTaskUtil.instance != null)
            {
                GameTaskUtil.DeleteTask(bannerRefreshTaskId);
            }
            bannerRefreshTaskId = -1;
        }
    }
}
