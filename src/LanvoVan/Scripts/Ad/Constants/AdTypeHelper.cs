/*
 * Maps AdType values to the ad-kind names "rewardAd", "interstitialAd", "bannerAd" and "nativeAd",
 * and back again. Unknown input in either direction becomes an empty string or AdType.NONE.
 */
namespace LanvoVan.Scripts.Ad.Constants
{
    public static class AdTypeHelper
    {
        public static string GetAdName(this AdType type)
        {
            switch (type)
            {
                case AdType.REWARD:
                    return "rewardAd";
                case AdType.INTER:
                    return "interstitialAd";
                case AdType.BANNER:
                    return "bannerAd";
                case AdType.NATIVE:
                    return "nativeAd";
                // NONE and any unlisted value give an empty string, which GetTypeWithName turns
                // back into NONE.
                default:
                    return "";
            }
        }

        public static AdType GetTypeWithName(string adName)
        {
            // Matching is exact and case-sensitive. Null or unknown names yield NONE.
            switch (adName)
            {
                case "rewardAd":
                    return AdType.REWARD;
                case "interstitialAd":
                    return AdType.INTER;
                case "bannerAd":
                    return AdType.BANNER;
                case "nativeAd":
                    return AdType.NATIVE;
                default:
                    return AdType.NONE;
            }
        }
    }
}
