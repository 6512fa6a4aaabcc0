// Stand-in for the sign-in and cloud-save service's Java side
// (com.dormezo.dormezo_library.login.LoginHelper): signs in with this device's account of the chosen
// provider and answers on the next frame through GameController's login callbacks. The signed-in
// account is kept beside the app's data until a logout, and announced at each start of the SDK. A
// test's own calls may make the next login or logout fail, or give the next account a save from
// another device.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Native
{
    [AndroidNative("com.dormezo.dormezo_library.login.LoginHelper")]
    public static class SignInService
    {
        // LoginType of the game: 2 Facebook, 3 Google, 4 Apple.
        static readonly string[] s_Providers = { "", "anonymous", "facebook", "google", "apple" };
        static string s_LoginError;
        static bool s_LogoutFails;
        static string s_CloudSave;

        /// <summary>For tests only: the next login fails with this error code (17012: the account is in use elsewhere).</summary>
        public static void FailNextLogin(string errCode)
        {
            s_LoginError = errCode;
        }

        /// <summary>For tests only: the next logout fails.</summary>
        public static void FailNextLogout()
        {
            s_LogoutFails = true;
        }

        /// <summary>For tests only: the account of the next login holds this save ({UserInfo,UserState,SongRecord}) from another device.</summary>
        public static void SaveFromOtherDevice(string json)
        {
            s_CloudSave = json;
        }

        static string AccountFile
        {
            get { return Path.Combine(Application.persistentDataPath, "SignInAccount.json"); }
        }

        public static void login(int loginType)
        {
            var error = s_LoginError;
            var save = s_CloudSave;
            s_LoginError = s_CloudSave = null;
            if (error != null)
            {
                Answer("OnLoginFail", error);
                return;
            }
            Answer("OnLoginSuccess", "");
            if (save != null)
            {
                File.WriteAllText(AccountFile, new JObject { { "UserInfo", JObject.Parse(save)["UserInfo"] } }.ToString());
                Answer("OnRetrievedOldUserData", save);
                return;
            }
            // A new account: its cloud save starts from the player's data on this device.
            var uid = s_Providers[loginType] + "-player";
            var userInfo = new Dictionary<string, string>
            {
                { "uid", uid }, { "name", s_Providers[loginType] + " player" }, { "avatar", "https://assets.songgame.example/avatar/" + uid + ".png" }
            };
            var account = JsonConvert.SerializeObject(new Dictionary<string, object> { { "UserInfo", userInfo } });
            File.WriteAllText(AccountFile, account);
            Answer("OnRetrievedUserData", account);
        }

        /// <summary>At the SDK's start, a kept account is signed in again and its user info retrieved, as at login.</summary>
        internal static void Resume()
        {
            if (!File.Exists(AccountFile))
                return;
            Answer("OnInitLoginState", "");
            Answer("OnRetrievedUserData", File.ReadAllText(AccountFile));
        }

        /// <summary>The player keeps the account's save from the other device.</summary>
        public static void confirmLogin(string data)
        {
        }

        public static void logout()
        {
            if (!s_LogoutFails)
                File.Delete(AccountFile);
            Answer(s_LogoutFails ? "OnLogoutFail" : "OnLogoutSuccess", "");
            s_LogoutFails = false;
        }

        static void Answer(string method, string message)
        {
            NativeCallbacks.Send("GameController", method, message);
        }
    }
}
