/*
 * Holds the settings for native SDK integration in two shapes. NativeInitConfig is a
 * ScriptableObject asset made from the "LANVOVAN/NativeInitConfig" menu and edited in the
 * Inspector. NativeInitData is a serializable plain class with matching fields plus
 * useDormezoActivity. OTHER_ENABLE_FLAG packs several on/off switches into one int.
 * NativeInitData's Is*Enable checks ask SDKNameConstantHelper for an SDK's layer number and test
 * bit (layer - 1) of that int.
 */
using LanvoVan.Scripts.Integration.SDKEnum;
using System;
using UnityEngine;

namespace LanvoVan.Scripts.Integration.SDKConfig
{
    /**
     * 集成代码：用于集成第三方SDK（原生）
     * 体现方式：ScriptableObject
     */
    [CreateAssetMenu(menuName = "LANVOVAN/NativeInitConfig")]
    public class NativeInitConfig : ScriptableObject
    {
        [Header("是否测试版本（原生log）")]
        public bool isDebugVersion;

        [Header("是否自动上报广告事件")]
        public bool logAdEventAuto;

        [Header("(可选)app信息 - app名")]
        public string APP_NAME = "";

        [Header("(可选)app信息 - 渠道")]
        public string APP_CHANNEL = "";

        [Header("渠道 - SDK类型")]
        public IntegrationChannelEnum channelEnum;

        /// <summary>
        /// Stored as a plain int, unlike channelEnum and adEnum, so the Inspector shows a number
        /// rather than a dropdown.
        /// </summary>
        [SerializeField]
        public int platformEnum;

        [SerializeField]
        public IntegrationAdEnum adEnum;

        [Header("穿山甲 - APP_ID")]public string TT_AD_APP_ID = "";

        [Header("数数统计 - APP_ID")] public string TA_EVENT_APP_ID = "";

        [Header("数数统计 - 私有化部署URL")] public string TA_EVENT_URL = "";
        [Header("是否启用数数统计")] public bool TA_ENABLE;

        [Header("是否自行集成max依赖")] public bool MAX_AAR_IMPLEMENT_CUSTMENT;

        [Header("TOPON - APP_ID")] public string TOPON_APP_ID = "";
        [Header("TOPON - APP_KEY")] public string TOPON_APP_KEY = "";

        [Header("MAX - facebook_app_id")] public string MAX_FACEBOOK_APP_ID = "";
        [Header("MAX - google_ads_app_id")] public string MAX_GOOGLE_ADS_APP_KEY = "";
        [Header("MAX - google_applovin_key")] public string MAX_APPLOVIN_KEY = "";

        [Header("深度转化 - APP_ID")] public string DEEP_CONVERSION_APP_ID = "";

        [Header("热云 - APP_ID")] public string RY_TRACKING_APP_ID = "";

        [Header("appflyer - APP_ID")] public string AF_APP_ID = "";

        [Header("google-services.json 路径")] public string GOOGLE_SERVICES_PATH = "";

        [Header("是否启用firebase统计")] public bool FIREBASE_ENABLE;

        /// <summary>
        /// Bit field read through the layer numbers of SDKNameConstantHelper: bit 0 is "热云", bit 1
        /// is "深度转化" and bit 2 is "AppFlyer". For example, 5 (binary 101) turns on "热云" and
        /// "AppFlyer".
        /// </summary>
        [Header("SDK_Others的开启状态记录")] public int OTHER_ENABLE_FLAG;
    }

    /// <summary>
    /// 集成代码：用于集成SDK（原生）
    /// </summary>
    [Serializable]
    public class NativeInitData
    {
        public bool isDebugVersion;

        public bool logAdEventAuto;

        public string APP_NAME = "";
        public string APP_CHANNEL = "";

        [SerializeField]
        public int platformEnum;

        [SerializeField]
        public IntegrationChannelEnum channelEnum;

        [SerializeField]
        public IntegrationAdEnum adEnum;

        /// <summary>
        /// Defaults to true and has no matching field on NativeInitConfig.
        /// </summary>
        public bool useDormezoActivity = true;

        public bool MAX_AAR_IMPLEMENT_CUSTMENT;

        public string TOPON_APP_ID = "";
        public string TOPON_APP_KEY = "";

        public string MAX_FACEBOOK_APP_ID = "";
        public string MAX_GOOGLE_ADS_APP_KEY = "";
        public string MAX_APPLOVIN_KEY = "";

        public string TT_AD_APP_ID = "";

        public bool TA_ENABLE;
        public string TA_EVENT_APP_ID = "";
        public string TA_EVENT_URL = "";

        public string GOOGLE_SERVICES_PATH = "";
        public bool FIREBASE_ENABLE;

        public string RY_TRACKING_APP_ID = "";
        public string DEEP_CONVERSION_APP_ID = "";
        public string AF_APP_ID = "";

        public int OTHER_ENABLE_FLAG;
    
        public NativeInitData()
        {
            // Field initializers run before this body, so the "" given to APP_CHANNEL above is
            // always replaced by PlatformUtil.CURRENT.value on construction.
            APP_CHANNEL = Util.Platform.PlatformUtil.CURRENT.value;
        }

        public bool IsReYunEnable()
        {
            // Turns the layer into a one-bit mask. "热云" has layer 1, so the mask is 2^0 = 1, and a
            // flag of 5 gives 5 & 1 = 1, which returns true.
            int enableOffset = (int) Mathf.Pow(2, (SDKNameConstantHelper.GetSDKNameLayer("热云") - 1));
            return (OTHER_ENABLE_FLAG & enableOffset) > 0;
        }

        public bool IsDeepConversionEnable()
        {
            // Layer 2 gives a mask of 2. A flag of 5 gives 5 & 2 = 0 (false), while a flag of 6
            // gives 6 & 2 = 2 (true).
            int enableOffset = (int) Mathf.Pow(2, (SDKNameConstantHelper.GetSDKNameLayer("深度转化") - 1));
            return (OTHER_ENABLE_FLAG & enableOffset) > 0;
        }

        public bool IsAppFlyerEnable()
        {
            int enableOffset = (int) Mathf.Pow(2, (SDKNameConstantHelper.GetSDKNameLayer("AppFlyer") - 1));
            return (OTHER_ENABLE_FLAG & enableOffset) > 0;
        }
    }

    public static class SDKNameConstantHelper
    {
        /// <summary>
        /// Maps a name to a 1-based bit position. Names are matched exactly, and any other name
        /// gets -1. With -1, Mathf.Pow(2, -2) is 0.25, which the int cast turns into a mask of 0,
        /// so the check is false whatever the flag holds.
        /// </summary>
        public static int GetSDKNameLayer(string sdkName)
        {
            switch (sdkName)
            {
                case "热云":
                    return 1;
                case "深度转化":
                    return 2;
                case "AppFlyer":
                    return 3;
                default:
                    return -1;
            }
        }
    }
}
