/*
 * Starts native support in a fixed order: receiver object first, then the Android SDK, then the ad
 * and event managers. SDK setup is skipped in the editor. Otherwise two config assets are loaded
 * from Resources, converted to strings and passed to a Java helper class, with the ad config set
 * before Init is called.
 */
using LanvoVan.Scripts.Ad.Mgr;
using LanvoVan.Scripts.Common.Enum;
using LanvoVan.Scripts.Event.Mgr;
using SDKConfig = LanvoVan.Scripts.Integration.SDKConfig;
using LanvoVan.Scripts.Utils;
using UnityEngine;

namespace LanvoVan.Scripts.Common
{
    public static class NativeMgr
    {
        public static void Init()
        {
            NativeReceiver.instance.Init();
            SDKInit();
            AdMgr.INSTANCE.Init();
            EventMgr.INSTANCE.Init();
        }
        
        private static void SDKInit()
        {
            if (SDKConfig.NativeConfig.IS_EDITOR)
            {
                DormezoLogger.Log($"LanvoVan NativeMgr ===> Is Editor And DoNothing");
                return;
            }
            var initCfg = Resources.Load(SDKConfig.NativeConfig.ANDROID_INIT_CONFIG_LOAD_PATH);
            var adCfg = Resources.Load(SDKConfig.NativeConfig.ANDROID_AD_CONFIG_LOAD_PATH);
            // If either asset fails to load, neither Java call is made and only an error is
            // logged.
            if (initCfg == null || adCfg == null)
            {
                DormezoLogger.LogError("无法加载有效配置！");
                return;
            }
            var initCfgStr = JsonUtil.ToString(initCfg);
            var adCfgStr = JsonUtil.ToString(adCfg);
            using AndroidJavaClass obj = new AndroidJavaClass("com.dormezo.dormezo_library.SDKHelper");
            obj.CallStatic("SetAdConfig", adCfgStr);
            obj.CallStatic("Init", initCfgStr);
        }
    }
}
