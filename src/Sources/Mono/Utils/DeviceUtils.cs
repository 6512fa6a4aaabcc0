/*
 * Wraps device features. Vibration, low-end detection, headphone state, a notch-screen query, app
 * version and store rating go through static methods of a Java class via AndroidJavaClass, each
 * call opening and disposing its own handle. doVibrate adds a user-setting check and a 50 ms
 * throttle before the native vibrate, and IsLowEndMachine caches the native answer. The resolution
 * methods scale and restore the screen resolution captured at class load.
 */
using Entitas;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.Rendering;

namespace Sources.Mono.Utils
{
    public class DeviceUtils
    {
        private static Stopwatch sStopwatch = new Stopwatch();

        public static void doVibrate(int type)
        {
            // Vibrates only when the user's vibrate setting is on; the stopwatch measures the time
            // since the previous call.
            if (Contexts.sharedInstance.userState.vibrateSetting.value)
            {
                sStopwatch.Stop();
                // The stopwatch restarts on every call, even a skipped one, so calls less than 50
                // ms apart keep suppressing vibration. On the very first call it has never run,
                // Elapsed is 0, and nothing vibrates.
                if (sStopwatch.Elapsed.TotalMilliseconds > 50)
                {
                    vibrate(type);
                }
                sStopwatch.Reset();
                sStopwatch.Start();
            }
        }

        /// <summary>
        /// The haptic plug-in's strengths map onto the native vibrate types of the same name.
        /// </summary>
        public static void doVibrate(HapticFeedbackType type)
        {
            // Enum.Parse throws ArgumentException if VibrateType has no member with the same name.
            doVibrate((int)System.Enum.Parse<VibrateType>(type.ToString()));
        }

        static bool _judgeMachine = false;
        static bool _isLowendMachine = false;
        /// <summary>
        /// Captured once at static initialisation; DoResolutionAdapter and ResetResolution both
        /// scale from it, so repeated calls do not compound.
        /// </summary>
        private static Vector2 sOriResolution = new Vector2(Screen.currentResolution.width, Screen.currentResolution.height);
        public static Vector2 sNowResolution = new Vector2(Screen.width, Screen.height);
        /// <summary>
        /// The native check runs once; later calls return the cached answer.
        /// </summary>
        public static bool IsLowEndMachine()
        {
            if (!_judgeMachine)
            {
                _judgeMachine = true;
                _isLowendMachine = isLowEndMachine();
            }

            return _isLowendMachine;
        }

        public static int getHeadsetType()
        {
            // Wired is checked first, so 1 wins when both report true; 2 means wireless only, and
            // 0 means neither.
            if (isOnWiredHeadphones())
            {
                return 1;
            }
            if (isOnWirelessHeadphones())
            {
                return 2;
            }
            return 0;
        }

        public static void DoResolutionAdapter()
        {
            // Takes 70% of each dimension, truncated: 1080 x 2340 becomes 756 x 1638.
            Screen.SetResolution((int)(sOriResolution.x * 0.7f), (int)(sOriResolution.y * 0.7f), true);
        }

        public static void ResetResolution()
        {
            Screen.SetResolution((int)sOriResolution.x, (int)sOriResolution.y, true);
        }

        private const string JavaClass = "com.cylatec.DeviceUtils";
        public static bool hasLiuhai()
        {
            using (var pluginClass = new AndroidJavaClass(JavaClass))
            {
                return pluginClass.CallStatic<bool>("isNotchScreen");
            }
        }

        public static string getDeviceLanguage()
        {
            // Returns a fixed value regardless of the device setting.
            return "zh_CN";
        }

        public static string getVersion()
        {
            using (var pluginClass = new AndroidJavaClass(JavaClass))
            {
                return pluginClass.CallStatic<string>("getVersionName");
            }
        }

        public static void vibrate(int type)
        {
            using (var pluginClass = new AndroidJavaClass(JavaClass))
            {
                pluginClass.CallStatic("vibrateWithType", type);
            }
        }

        public static void resetAVAudioSession()
        {

        }

        public static void gotoRate()
        {
            using (var pluginClass = new AndroidJavaClass(JavaClass))
            {
                string packageName = pluginClass.CallStatic<string>("getPackageName");
                Application.OpenURL("market://details?id=" + packageName);
            }
        }

        public static bool isLowEndMachine()
        {
            using (var pluginClass = new AndroidJavaClass(JavaClass))
            {
                return pluginClass.CallStatic<bool>("isLowEndMachine");
            }
        }

        public static bool isOnWiredHeadphones()
        {
            using (var pluginClass = new AndroidJavaClass(JavaClass))
            {
                return pluginClass.CallStatic<bool>("isOnWiredHeadphones");
            }
        }

        public static bool isOnWirelessHeadphones()
        {
            using (var pluginClass = new AndroidJavaClass(JavaClass))
            {
                return pluginClass.CallStatic<bool>("isOnWirelessHeadphones");
            }
        }
    }
}
