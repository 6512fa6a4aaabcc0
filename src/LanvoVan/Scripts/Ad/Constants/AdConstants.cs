/*
 * Pairs ad event names and ad type names with enums. Each of the ten event strings has a
 * counterpart in AdEventType, and each AD_TYPE string has one in AdType. No conversion between
 * them is declared here, so the two must be kept in step by hand.
 */
namespace LanvoVan.Scripts.Ad.Constants
{
    public static class AdConstants
    {
        public const string OnAdRewarded = "OnAdRewarded";
        public const string OnAdClosed = "OnAdClosed";
        public const string OnAdShowed = "OnAdShowed";
        public const string OnAdClicked = "OnAdClicked";
        public const string OnAdLoaded = "OnAdLoaded";
        public const string OnAdLoadFailed = "OnAdLoadFailed";
        public const string OnAdImpression = "OnAdImpression";
        public const string OnAdShowFailed = "OnAdShowFailed";
        /// <summary>
        /// This value starts with a lower-case letter, unlike the other event names. Any comparison
        /// against it must match that exact case.
        /// </summary>
        public const string onAdRevenuePained = "onAdRevenuePained";
        public const string OnAdLoading = "OnAdLoading";
        public const string AD_TYPE_REWARD = "rewardAd";
        public const string AD_TYPE_BANNER = "bannerAd";
        public const string AD_TYPE_INTER = "interstitialAd";
        public const string AD_TYPE_NATIVE = "nativeAd";
    }

    /// <summary>
    /// NONE is 0, so an unset AdEventType or AdType field reads as NONE.
    /// </summary>
    public enum AdEventType
    {
        NONE = 0,
        ON_AD_REWARDED = 1,
        ON_AD_LOADING = 2,
        ON_AD_CLOSED = 3,
        ON_AD_SHOWED = 4,
        ON_AD_SHOW_FAILED = 5,
        ON_AD_CLICKED = 6,
        ON_AD_LOADED = 7,
        ON_AD_LOAD_FAILED = 8,
        ON_AD_IMPRESSION = 9,
        ON_AD_REVENUE_PAINED = 10,
    }

    public enum AdType
    {
        NONE = 0,
        REWARD = 1,
        INTER = 2,
        BANNER = 3,
        NATIVE = 4,
    }
}
