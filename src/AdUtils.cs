/*
 * Connects the ad manager to the input context. Init registers one listener for reward ads, which
 * turns rewarded and closed callbacks into new input entities carrying the ad place id. It
 * registers a second listener for interstitials, which reports only closing. The Show methods pass
 * a place id to the ad manager singleton, so Init has to run before any results can reach the
 * input context.
 */
using LanvoVan.Scripts.Ad.Constants;
using LanvoVan.Scripts.Ad.Mgr;
using LanvoVan.Scripts.Common;

public class AdUtils
{
    public static void Init()
    {
        NativeMgr.Init();
        DormezoAdDelegate rewardAdDelegate = null;
        rewardAdDelegate = (adCallback) =>
        {
            switch (adCallback.eventType)
            {
                case AdEventType.ON_AD_REWARDED:
                    Contexts.sharedInstance.input.CreateEntity().AddAdRewarded(adCallback.adPlaceId);
                    break;
                case AdEventType.ON_AD_CLOSED:
                    Contexts.sharedInstance.input.CreateEntity().AddAdClosed(adCallback.adPlaceId);
                    break;
            }
        };
        AdMgr.AddListener(AdType.REWARD, rewardAdDelegate);
        
        DormezoAdDelegate interstitialAdDelegate = null;
        interstitialAdDelegate = (adCallback) =>
        {
            switch (adCallback.eventType)
            {
                // Interstitials create no reward entity. Closing is the only event they turn into
                // an input entity.
                case AdEventType.ON_AD_CLOSED:
                    Contexts.sharedInstance.input.CreateEntity().AddAdClosed(adCallback.adPlaceId);
                    break;
            }
        };
        AdMgr.AddListener(AdType.INTER, interstitialAdDelegate);
    }
    
    public static void ShowRewardAd(string adPlaceId)
    {
        AdMgr.INSTANCE.ShowRewardAd(adPlaceId);
    }
    
    public static void ShowInterAd(string adPlaceId)
    {
        AdMgr.INSTANCE.ShowInterAd(adPlaceId);
    }
}
