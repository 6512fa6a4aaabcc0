/*
 * SDKNameConstant holds display strings that match SDKNameEnum values, except NONE. The
 * integration enums choose the ad provider, the event provider and the channel.
 */
namespace LanvoVan.Scripts.Integration.SDKConfig
{
    public static class SDKNameConstant
    {
        public const string RE_YUN = "热云";
        public const string DEEP_CONVERSION = "深度转化";
        public const string APP_FLYER = "AppFlyer";
    }

    public enum SDKNameEnum
    {
        NONE = 0,
        RE_YUN = 1,
        DEEP_CONVERSION = 2,
        APP_FLYER = 3,
    }
}

namespace LanvoVan.Scripts.Integration.SDKEnum
{
    [System.Serializable]
    public enum IntegrationAdEnum
    {
        NONE = 0,
        TOPON = 1,
        TT_AD = 2,
        MAX = 3,
        MIXTURE = 4,
    }

    public enum IntegrationChannelEnum
    {
        /// <summary>
        /// CHINA is 0, so an unset channel reads as CHINA.
        /// </summary>
        CHINA = 0,
        OVER_SEA = 1,
    }

    [System.Serializable]
    public enum IntegrationEventEnum
    {
        NONE = 0,
        SHU_SHU = 1,
        FIREBASE = 2,
    }
}
