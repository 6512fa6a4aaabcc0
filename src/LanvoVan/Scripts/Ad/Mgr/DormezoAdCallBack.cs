/*
 * Holds one ad callback as read-only fields: the ad kind, the event, the placement id and, for two
 * event kinds, a payload parsed from JSON.
 */
using LanvoVan.Scripts.Ad.Constants;
using LanvoVan.Scripts.Ad.Model;
using LanvoVan.Scripts.Utils;
using Newtonsoft.Json;

namespace LanvoVan.Scripts.Ad.Mgr
{
    public class DormezoAdCallBack
    {
        public readonly AdType type;
        public readonly AdEventType eventType;
        public readonly string adPlaceId;
        public readonly DormezoAdLoadFailedMsg msg;
        public readonly DormezoAdRevenuePainedMsg revenueMsg;

        public DormezoAdCallBack(AdType adType, AdEventType adEventType, string placeId, string extra = "")
        {
            type = adType;
            eventType = adEventType;
            adPlaceId = placeId;

            // With a null or empty extra, both msg and revenueMsg stay null.
            if (CommonUtils.IsNullOrEmpty(extra))
            {
                return;
            }

            // Only load failures and revenue events parse extra. For every other event type, extra
            // is ignored and both payload fields stay null.
            switch (adEventType)
            {
                case AdEventType.ON_AD_LOAD_FAILED:
                {
                    msg = JsonUtil.ToObject<DormezoAdLoadFailedMsg>(extra, false);
                    break;
                }
                case AdEventType.ON_AD_REVENUE_PAINED:
                {
                    revenueMsg = JsonUtil.ToObject<DormezoAdRevenuePainedMsg>(extra, false);
                    break;
                }
            }
        }
    }
}
