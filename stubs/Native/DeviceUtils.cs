// Stand-in for the phone's device utilities (Java class com.cylatec.DeviceUtils): a plain phone with
// no notch, not low-end, no headphones, the game installed under one package name; a vibration is
// written to the log.
using UnityEngine;

namespace Native
{
    [AndroidNative("com.cylatec.DeviceUtils")]
    public static class DeviceUtils
    {
        public static bool isNotchScreen()
        {
            return false;
        }

        public static string getVersionName()
        {
            return "1.0.0";
        }

        public static string getPackageName()
        {
            return "com.example.rhythmgame";
        }

        public static void vibrateWithType(int type)
        {
            Debug.Log("DeviceUtils vibrateWithType " + type);
        }

        public static bool isLowEndMachine()
        {
            return false;
        }

        public static bool isOnWiredHeadphones()
        {
            return false;
        }

        public static bool isOnWirelessHeadphones()
        {
            return false;
        }
    }
}
