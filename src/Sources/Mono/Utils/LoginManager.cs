using JetBrains.Annotations;
using Sources.Mono.UICommon.Account.Service.Event;
using Sources.Mono.UICommon.IAP.Service.Event;
using Sources.UI.UICommon.Account.Service.Event.Postman;
using UI.Base.Service.Event;
using UnityEngine;
using Sources.UI.UICommon.Account;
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
