/*
 * Wraps Unity's Debug logging behind a single switch. Each method returns at once when
 * NativeConfig.LOG_ENABLE is false, and otherwise hands its string, or its format and args,
 * straight to the matching Debug call at the same level (log, warning or error).
 */
using LanvoVan.Scripts.Integration.SDKConfig;
using UnityEngine;

namespace LanvoVan.Scripts.Common
{
    public static class DormezoLogger
    {
        /// <summary>
        /// The flag is read again on every call rather than cached, so a change to
        /// NativeConfig.LOG_ENABLE takes effect on the next log call.
        /// </summary>
        static bool logEnable
        {
            get { return NativeConfig.LOG_ENABLE; }
        }

        public static void Log(string str)
        {
            if (!logEnable)
            {
                return;
            }

            Debug.Log(str);
        }

        public static void LogFormat(string format, params object[] args)
        {
            if (!logEnable)
            {
                return;
            }

            Debug.LogFormat(format, args);
        }

        public static void LogWarning(string str)
        {
            if (!logEnable)
            {
                return;
            }

            Debug.LogWarning(str);
        }

        public static void LogWarningFormat(string format, params object[] args)
        {
            if (!logEnable)
            {
                return;
            }

            Debug.LogWarningFormat(format, args);
        }

        public static void LogError(string str)
        {
            if (!logEnable)
            {
                return;
            }

            Debug.LogError(str);
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            if (!logEnable)
            {
                return;
            }

            Debug.LogErrorFormat(format, args);
        }
    }
}
