using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Serialization;

namespace Sources.Mono.Utils
{
    /// <summary>
    /// All three methods are empty, so calling any of them has no effect.
    /// </summary>
    [UsedImplicitly]
    public class LoginManager
    {
        public static void DoLogin(LoginType loginType)
        {
            
        }

        public static void logout()
        {
            
        }

        public static void confirmLogin(string data)
        {
        }
    }
}
