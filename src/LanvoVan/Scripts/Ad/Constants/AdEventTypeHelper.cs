/*
 * Converts between AdEventType values and the string event names used for ad callbacks, in both
 * directions. GetEventName is an extension method on the enum, and GetEventTypeWithName is its
 * inverse. Each of the ten named events maps back to itself through the two methods. An unlisted
 * value becomes an empty string, and an unknown name becomes NONE.
 */
namespace LanvoVan.Scripts.Ad.Constants
{
    public static class AdEventTypeHelper
    {
        public static string GetEventName(this AdEventType type)
        {
            switch (type)
            {
                case AdEventType.ON_AD_REWARDED:
                    return "OnAdRewarded";
                case AdEventType.ON_AD_CLOSED:
                    return "OnAdClosed";
                case AdEventType.ON_AD_SHOWED:
                    return "OnAdShowed";
                case AdEventType.ON_AD_SHOW_FAILED:
                    return "OnAdShowFailed";
                case AdEventType.ON_AD_CLICKED:
                    return "OnAdClicked";
                case AdEventType.ON_AD_LOADED:
                    return "OnAdLoaded";
                case AdEventType.ON_AD_LOAD_FAILED:
                    return "OnAdLoadFailed";
                case AdEventType.ON_AD_IMPRESSION:
                    return "OnAdImpression";
                case AdEventType.ON_AD_LOADING:
                    return "OnAdLoading";
                // The revenue name begins with a lowercase letter. Lookup below is case-sensitive,
                // so both spellings have to stay identical for this event to map back to itself.
                case AdEventType.ON_AD_REVENUE_PAINED:
                    return "onAdRevenuePained";
                // NONE and any unlisted value fall through to here and give an empty string
                // instead of throwing. GetEventTypeWithName then maps that empty string back to
                // NONE.
                default:
                    return "";
            }
        }

        public static AdEventType GetEventTypeWithName(string eventName)
        {
            // String cases are compared exactly, so "onAdRewarded" does not match and yields NONE.
            // A null name also matches no case and lands in default.
            switch (eventName)
            {
                case "OnAdRewarded":
                    return AdEventType.ON_AD_REWARDED;
                case "OnAdClosed":
                    return AdEventType.ON_AD_CLOSED;
                case "OnAdShowed":
                    return AdEventType.ON_AD_SHOWED;
                case "OnAdShowFailed":
                    return AdEventType.ON_AD_SHOW_FAILED;
                case "OnAdClicked":
                    return AdEventType.ON_AD_CLICKED;
                case "OnAdLoaded":
                    return AdEventType.ON_AD_LOADED;
                case "OnAdLoadFailed":
                    return AdEventType.ON_AD_LOAD_FAILED;
                case "OnAdImpression":
                    return AdEventType.ON_AD_IMPRESSION;
                case "OnAdLoading":
                    return AdEventType.ON_AD_LOADING;
                case "onAdRevenuePained":
                    return AdEventType.ON_AD_REVENUE_PAINED;
                default:
                    return AdEventType.NONE;
            }
        }
    }
}
