using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Serialization;

namespace Sources.Mono.Utils
{
    /// <summary>
    /// Bridge to the sign-in and cloud-save service. Its answers come back later through the
    /// GameController login callbacks (OnLoginSuccess, OnRetrievedUserData, OnLogoutSuccess, ...).
    /// </summary>
    [UsedImplicitly]
    public class LoginManager
    {
        private const string JavaClass = "com.dormezo.dormezo_library.login.LoginHelper";

        public static void DoLogin(LoginType loginType)
        {
            CallNative("login", (int)loginType);
        }

        public static void logout()
        {
            CallNative("logout");
        }

        public static void confirmLogin(string data)
        {
            CallNative("confirmLogin", data);
        }

        private static void CallNative(string methodName, params object[] args)
        {
            using (var pluginClass = new AndroidJavaClass(JavaClass))
            {
                pluginClass.CallStatic(methodName, args);
            }
        }
    }
}
