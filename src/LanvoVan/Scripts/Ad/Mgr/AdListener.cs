/*
 * Turns one placement's native ad callbacks into calls on a single delegate. Each On... method
 * ignores its placement id argument and passes this listener plus the matching AdEventType to
 * onAdResult. Either constructor resolves the ad name and type from each other through
 * AdTypeHelper. An in-use flag stays true until Dispose clears it.
 */
using LanvoVan.Scripts.Ad.Constants;
using LanvoVan.Scripts.Ad.Interface;
using UnityEngine.Events;

namespace LanvoVan.Scripts.Ad.Mgr
{
    public class AdListener : IAdListener
    {
        /// <summary>
        /// Must be assigned before any callback arrives, because every On... method invokes it
        /// without a null check and an unset delegate throws NullReferenceException.
        /// </summary>
        public UnityAction<IAdListener, AdEventType> onAdResult;

        public readonly string adName;
        public readonly AdType adType;
        /// <summary>
        /// Receivers read the placement from here, since the callbacks drop their own adPlaceId
        /// argument.
        /// </summary>
        public readonly string placeId;
        
        /// <summary>
        /// Set true by both constructors. Dispose only clears this flag and leaves onAdResult
        /// attached, so callbacks still fire afterward.
        /// </summary>
        private bool listenerInUse;

        public AdListener(string name, string adPlaceId)
        {
            adName = name;
            adType = AdTypeHelper.GetTypeWithName(adName);
            listenerInUse = true;
            placeId = adPlaceId;
        }

        public AdListener(AdType type, string adPlaceId)
        {
            adName = AdTypeHelper.GetAdName(type);
            adType = type;
            listenerInUse = true;
            placeId = adPlaceId;
        }

        public void OnAdLoading(string adPlaceId)
        {
            onAdResult(this, AdEventType.ON_AD_LOADING);
        }

        public void OnAdLoadFailed(string adPlaceId)
        {
            onAdResult(this, AdEventType.ON_AD_LOAD_FAILED);
        }

        public void OnAdLoadSuccess(string adPlaceId)
        {
            onAdResult(this, AdEventType.ON_AD_LOADED);
        }

        public void OnAdShowed(string adPlaceId)
        {
            onAdResult(this, AdEventType.ON_AD_SHOWED);
        }

        public void OnAdShowFailed(string adPlaceId)
        {
            onAdResult(this, AdEventType.ON_AD_SHOW_FAILED);
        }

        public void OnAdClicked(string adPlaceId)
        {
            onAdResult(this, AdEventType.ON_AD_CLICKED);
        }

        public void OnAdClosed(string adPlaceId)
        {
            onAdResult(this, AdEventType.ON_AD_CLOSED);
        }

        public void OnAdRewarded(string adPlaceId)
        {
            onAdResult(this, AdEventType.ON_AD_REWARDED);
        }

        public string GetAdName()
        {
            return adName;
        }

        public AdType GetAdType()
        {
            return adType;
        }

        public bool CheckInUse()
        {
            return listenerInUse;
        }

        public void Dispose()
        {
            listenerInUse = false;
        }
    }
}
