// Stand-in for the phone's SDK starter (Java class com.dormezo.dormezo_library.SDKHelper): keeps the
// ad config and the init config that NativeMgr hands over; the ad SDK serves ads only once both came.
// Its start lets the sign-in service announce a kept account.
using UnityEngine;

namespace Native
{
    [AndroidNative("com.dormezo.dormezo_library.SDKHelper")]
    public static class SDKHelper
    {
        internal static string adConfig;
        internal static string initConfig;

        public static void SetAdConfig(string json)
        {
            adConfig = json;
        }

        public static void Init(string json)
        {
            initConfig = json;
            Debug.Log("SDKHelper Init: " + json);
            SignInService.Resume();
        }

        internal static bool initialized
        {
            get { return !string.IsNullOrEmpty(adConfig) && !string.IsNullOrEmpty(initConfig); }
        }
    }
}
