/*
 * Provides a static error-report hook whose body is empty, so calls to it have no effect.
 */
using UnityEngine;

namespace Sources.Mono.Utils
{
    public class DebugUtils
    {
        public static void reportError(string condition, string stackTrace)
        {
        }
    }
}
