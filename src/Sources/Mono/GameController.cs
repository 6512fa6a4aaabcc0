/*
 * Boots the game and relays platform callbacks into the Entitas world. Awake hooks up exception
 * reporting, registers the global services and builds the systems over Contexts.sharedInstance.
 * Start initializes the systems, Update runs the battle service and then the systems' Execute and
 * Cleanup each frame, and OnDestroy tears them down. Local data is saved on destroy, on pause and
 * on quit. The remaining methods receive ad, login, logout, user data and billing events and turn
 * them into entities, flags, message boxes and popups on the shared contexts.
 */
using System.Collections.Generic;
using I2;
using Entitas;
using UnityEngine;
using Sources.Mono.Utils;
using DG.Tweening;
using UnityEngine.Profiling;
using System;
using System.Linq;

namespace Sources.Mono
{
    /// <summary>
    /// 初始化,负责游戏系统的入口
    /// </summary>
    public class GameController : MonoBehaviour
    {
        /// <summary>
        /// Built in Awake and used by Start, Update and OnDestroy. Unity calls Awake first, so the
        /// field is set before any of them runs.
        /// </summary>
        Systems _systems;
        private bool _press = false;
        /// <summary>
        /// Id of the thread that ran Awake, which Unity calls on the main thread.
        /// HandleExceptionThreaded compares against it to pick out exceptions raised on other
        /// threads.
        /// </summary>
        private int _mainThreadId;
        private void Awake()
        {
            _mainThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            // Both handlers report only LogType.Exception entries; the threaded one sees every log
            // but reports only those raised off the main thread, which the other never sees.
            Application.logMessageReceived += HandleException;
            Application.logMessageReceivedThreaded += HandleExceptionThreaded;

            Loom loom = Loom.Current;

            // Registered in Awake so the services exist before the systems are built below and
            // before the first Update, which calls Services.Battle.
            global::Services.Initialize(
                new UnityStorageService(),
                new UnityDebugLogService(),
                new UnityViewService(),
                new Sources.Services.Network.NetworkService(),
                new AssetService(),
                new SongUpdateServices(),
                new Mp3ListenServices(),
                new BattleService(),
                new ConfigService()
            );
            _systems = new GameSystems(Contexts.sharedInstance);

            Mono.Utils.DeviceUtils.resetAVAudioSession();
            Application.targetFrameRate = 60;
            AdUtils.Init();
            GameObjManager.Instance.Init();
        }

        private void Start()
        {
            ContextsIdExtensions.SubscribeId(Contexts.sharedInstance);
            _systems.Initialize();

            // Auto play starts off each time, whatever state the battle context held.
            Contexts.sharedInstance.battle.isAutoPlay = false;

            Contexts.sharedInstance.game.isLiuhai = DeviceUtils.hasLiuhai();
        }

        private void Update()
        {
            // The per-frame order is the battle service first, then every system's Execute, then
            // Cleanup. This way the cleanup systems see what the execute systems produced in the
            // same frame.
            global::Services.Battle.Update();
            _systems.Execute();
            _systems.Cleanup();
        }

        private void OnDestroy()
        {
            _systems.TearDown();
            DataManager.SaveData();
        }

        /// <summary>
        /// Logs a pause or resume analytics event. Going to the background saves data, since the
        /// app may not come back. Returning resets the audio session, as Awake does.
        /// </summary>
        void OnApplicationPause(bool pauseStatus)
        {
            Contexts.sharedInstance.analytics.LogEvent(pauseStatus ? "DormezoApplicationPause" : "DormezoApplicationRun");
            if (pauseStatus)
            {
                DataManager.SaveData();
            }
            else
            {
                Mono.Utils.DeviceUtils.resetAVAudioSession();
            }
        }

        /// <summary>
        /// OnDestroy also calls DataManager.SaveData, so a normal quit saves twice.
        /// </summary>
        void OnApplicationQuit()
        {
            DataManager.SaveData();
        }

        void OnNativeAdsMessage(string message)
        {
        }

        /// <summary>
        /// The reward is only recorded as a new input entity that carries the placement id. Nothing
        /// else is done with it here.
        /// </summary>
        void OnAdRewarded(string adPlaceId)
        {
            Debug.Log("GameController, OnAdRewarded, adPlaceId=" + adPlaceId);
            Contexts.sharedInstance.input.CreateEntity().AddAdRewarded(adPlaceId);
        }

        /// <summary>
        /// Closing an ad is recorded the same way, as an input entity.
        /// </summary>
        void OnAdClosed(string adPlaceId)
        {
            Debug.Log("GameController, OnAdClosed, adPlaceId=" + adPlaceId);
            Contexts.sharedInstance.input.CreateEntity().AddAdClosed(adPlaceId);
        }

        void OnAdShowed(string adPlaceId)
        {
            Debug.Log("GameController, OnAdShowed, adPlaceId=" + adPlaceId);
        }

        void OnAdClicked(string adPlaceId)
        {
            Debug.Log("GameController, OnAdClicked, adPlaceId=" + adPlaceId);
        }

        /// <summary>
        /// Sets the login flag only when it is unset, so an existing login is left as it is.
        /// </summary>
        void OnInitLoginState()
        {
            Debug.Log("GameController, OnInitLoginState");
            if (!Contexts.sharedInstance.login.isLogin)
            {
                Contexts.sharedInstance.login.isLogin = true;
            }
        }

        /// <summary>
        /// Logs the login type and marks the pending doLogin entity as logged in. It then closes
        /// the login panel and the conflict panel and adds a UI entity that asks for a main song
        /// list refresh. SingleEntity is reached only when exactly one panel matches; with zero or
        /// several matches, nothing is destroyed.
        /// </summary>
        void OnLoginSuccess()
        {
            var dic = new Dictionary<string, object>();
            // Reads login.doLogin, so a doLogin entity must exist when this callback fires.
            dic.Add("type", Contexts.sharedInstance.login.doLogin.loginType);
            Contexts.sharedInstance.analytics.LogEvent("DormezoLoginSuccess", dic);

            Debug.Log("GameController, OnLoginSuccess");
            Contexts.sharedInstance.login.doLoginEntity.isLogin = true;

            var loginPanels = Contexts.sharedInstance.ui.GetEntitiesWithAsset("Ui/LoginUI/LoginPanel");
            if (loginPanels.Count == 1)
            {
                loginPanels.SingleEntity().isDestroyed = true;
            }
            var loginConflictPanels = Contexts.sharedInstance.ui.GetEntitiesWithAsset("Ui/LoginUI/LoginConflictPanel");
            ///洗掉 冲突panel
            if (loginConflictPanels.Count == 1)
            {
                loginConflictPanels.SingleEntity().isDestroyed = true;
            }
            
            Contexts.sharedInstance.ui.CreateEntity().isMainSongListUpdate = true;
        }

        /// <summary>
        /// Destroys the pending doLogin entity if there is one, so no half-done login is left
        /// behind.
        /// </summary>
        void OnLoginFail(string errCode)
        {
            Contexts.sharedInstance.analytics.LogEvent("DormezoLoginFail");
            Debug.Log("GameController, OnLoginFail, errCode=" + errCode);

            if (Contexts.sharedInstance.login.doLoginEntity != null)
            {
                Contexts.sharedInstance.login.doLoginEntity.Destroy();
            }

            // errCode arrives as text. Null converts to 0 and takes no branch, while non-numeric
            // or out-of-range text makes Convert.ToInt32 throw, which the catch only logs.
            try
            {
                // Only code 17012 swaps the login panel for the conflict panel. The Count < 1
                // check keeps a second conflict panel from being popped over one that is already
                // open.
                if (System.Convert.ToInt32(errCode) == 17012)
                {
                    var loginPanels = Contexts.sharedInstance.ui.GetEntitiesWithAsset("Ui/LoginUI/LoginPanel");
                    if (loginPanels.Count == 1)
                    {
                        loginPanels.SingleEntity().isDestroyed = true;
                    }

                    if (Contexts.sharedInstance.ui.GetEntitiesWithAsset("Ui/LoginUI/LoginConflictPanel").Count < 1)
                    {
                        Contexts.sharedInstance.ui.Popup("Ui/LoginUI/LoginConflictPanel");
                    }
                }
            }
            catch (Exception e)
            {
                Debug.Log(string.Format("GameController, OnLoginFail, error={0}", e));
            }
        }

        /// <summary>
        /// Applies a JSON snapshot of user data, but only while logged in and not logging out; a
        /// null payload is ignored. The top level must be a JSON object for the cast to succeed.
        /// UserInfo, UserState and SongRecord are each optional and replaced separately. For
        /// example, data {"UserState":{...}} replaces only the state, and only a UserState section
        /// adds a UI trigger entity.
        /// </summary>
        void OnRetrievedUserData(string data)
        {
            Debug.Log("GameController, OnRetrievedUserData, data=" + data);
            if (data == null)
            {
                return;
            }
            if (Contexts.sharedInstance.login.isDoLogout)
            {
                Debug.Log("GameController, OnRetrievedUserData, isDoLogout=true");
                return;
            }
            if (!Contexts.sharedInstance.login.isLogin)
            {
                Debug.Log("GameController, OnRetrievedUserData, isLogin=false");
                return;
            }
            var userGameState = (Dictionary<string, object>)MiniJSON.Json.Deserialize(data);
            object userInfo;
            userGameState.TryGetValue("UserInfo", out userInfo);
            if (userInfo != null)
            {
                UserData.ReplaceUserInfo(userInfo as Dictionary<string, object>);
            }
            object userState;
            userGameState.TryGetValue("UserState", out userState);
            if (userState != null)
            {
                UserData.ReplaceUserState(userState as Dictionary<string, object>);
                Contexts.sharedInstance.ui.CreateEntity().isUITrigger = true;
            }

            object songRecord;
            userGameState.TryGetValue("SongRecord", out songRecord);
            if (songRecord != null)
            {
                UserData.ReplaceSongRecord(songRecord as Dictionary<string, object>);
            }
        }

        /// <summary>
        /// Shows a message box asking whether to adopt previously stored data. Cancel marks the
        /// login entity for logout with type GiveUp. Confirm calls LoginManager.confirmLogin and
        /// then applies the data through OnRetrievedUserData. Both actions recheck isLogin, because
        /// the login state can change while the box is open.
        /// </summary>
        void OnRetrievedOldUserData(string data)
        {
            Debug.Log("GameController, OnRetrievedOldUserData, data=" + data);
            if (Contexts.sharedInstance.login.isDoLogout)
            {
                Debug.Log("GameController, OnRetrievedOldUserData, isDoLogout=true");
                return;
            }
            if (!Contexts.sharedInstance.login.isLogin)
            {
                Debug.Log("GameController, OnRetrievedOldUserData, isLogin=false");
                return;
            }
            System.Action cA = delegate
            {
                if (!Contexts.sharedInstance.login.isLogin)
                {
                    Debug.Log("GameController, OnRetrievedOldUserData, isLogin=false");
                    return;
                }
                // GiveUp makes OnLogoutSuccess wipe the local user state, song records and saved
                // data.
                Contexts.sharedInstance.login.loginEntity.isDoLogout = true;
                Contexts.sharedInstance.login.loginEntity.ReplaceLogoutType(LogoutTypeComponent.LogoutType.GiveUp);
            };

            System.Action sA = delegate
            {
                if (!Contexts.sharedInstance.login.isLogin)
                {
                    Debug.Log("GameController, OnRetrievedOldUserData, isLogin=false");
                    return;
                }

                LoginManager.confirmLogin(data);
                OnRetrievedUserData(data);
            };
            var entity = Contexts.sharedInstance.ui.CreateEntity();
            entity.ReplaceMsgBox("Login", "LoginOldData", "CANCEL", "CONFIRM", cA, sA);
            Contexts.sharedInstance.ui.MsgBox(entity);
        }

        /// <summary>
        /// Local progress is wiped when no logout type is set or the type is GiveUp or KickOff; any
        /// other type keeps it. The login entity is then destroyed, and the user id, name and
        /// avatar are removed where present.
        /// </summary>
        void OnLogoutSuccess()
        {
            Debug.Log("GameController, OnLogoutSuccess");
            var contexts = Contexts.sharedInstance;
            if (!contexts.login.hasLogoutType || contexts.login.logoutType.Value == LogoutTypeComponent.LogoutType.GiveUp || contexts.login.logoutType.Value == LogoutTypeComponent.LogoutType.KickOff)
            {
                UserData.InitUserState();
                UserData.CleanSongRecord();
                DataManager.cleanData();
            }
            // Requires a login entity to exist when logout succeeds.
            contexts.login.loginEntity.Destroy();
            if (contexts.userInfo.hasUserId)
            {
                contexts.userInfo.RemoveUserId();
            }
            if (contexts.userInfo.hasUserName)
            {
                contexts.userInfo.RemoveUserName();
            }
            if (contexts.userInfo.hasUserAvatar)
            {
                contexts.userInfo.RemoveUserAvatar();
            }
        }

        /// <summary>
        /// Only reports the failure in a one-button box; the login state is unchanged.
        /// </summary>
        void OnLogoutFail()
        {
            Debug.Log("GameController, OnLogoutFail");
            var entity = Contexts.sharedInstance.ui.CreateEntity();
            entity.ReplaceMsgBox("Logout", "LogoutFail", null, "CONFIRM", null, null);
            Contexts.sharedInstance.ui.MsgBox(entity);
        }

        /// <summary>
        /// When logged in, flags the login entity for logout and shows a kick-out notice; otherwise
        /// it does nothing. No logout type is set here, so the wipe in OnLogoutSuccess depends on
        /// the type the login entity already carries.
        /// </summary>
        void OnUserLoginDeviceChanged()
        {
            Debug.Log("GameController, OnUserLoginDeviceChanged");
            if (!Contexts.sharedInstance.login.isLogin)
            {
                Debug.Log("GameController, OnUserLoginDeviceChanged, isLogin=false");
                return;
            }
            Contexts.sharedInstance.login.loginEntity.isDoLogout = true;
            var entity = Contexts.sharedInstance.ui.CreateEntity();
            entity.ReplaceMsgBox("Login", "KickOutByOtherDevice", null, "CONFIRM", null, null);
            Contexts.sharedInstance.ui.MsgBox(entity);
        }
        
        void OnUserFirstLogin()
        {
            Debug.Log("GameController, OnUserFirstLogin");
        }

        /// <summary>
        /// SongRankCellView uses this anonymous id to find the player's own row when no signed-in
        /// user id exists.
        /// </summary>
        void OnUserLoginAnonymously(string userId)
        {
            Contexts.sharedInstance.userInfo.ReplaceAnonymousUserId(userId);
        }

        void OnSkuDetailsUpdate(string jsonStr)
        {
            Debug.Log("GameController, OnSkuDetailsUpdate, jsonStr=" + jsonStr);
            if (jsonStr != null)
            {
                Contexts.sharedInstance.billing.UpdateSkuDetails(jsonStr);
            }
        }

        /// <summary>
        /// Refreshes the purchase info, recomputes VIP status, then stores it under VipState and on
        /// the billing context. The previous state is read from storage and defaults to false. The
        /// welcome flow therefore runs only on a change from non-VIP to VIP: it sends one analytics
        /// event, closes the shop panel if exactly one is open, and pops up the VIP panel. For
        /// example, stored false and now VIP shows the panel; the next update reads true and skips
        /// it.
        /// </summary>
        void OnPurchasesInfoUpdate(string jsonStr)
        {
            Debug.Log("GameController, OnPurchasesInfoUpdate, jsonStr=" + jsonStr);
            if (jsonStr != null)
            {
                var billingContext = Contexts.sharedInstance.billing;
                billingContext.UpdatePurchaseInfo(jsonStr);
                var isVipNow = billingContext.IsVip();
                Debug.Log(string.Format("OnPurchasesInfoUpdate, isVipNow = {0}", isVipNow));
                if (isVipNow)
                {
                    var wasVip = global::Services.Storage.KeyExists("VipState")
                        ? global::Services.Storage.Load<bool>("VipState")
                        : false;   
                    Debug.Log(string.Format("OnPurchasesInfoUpdate, wasVip = {0}", wasVip));                    
                    if (!wasVip)
                    {
                        var billingEntities = billingContext.GetGroup(BillingMatcher.Sku).GetEntities();
                        // 判断是否为空
                        if (billingEntities != null)
                        {
                            foreach (var billing in billingEntities)
                            {
                                // Only the first SKU that is both purchased and acknowledged is
                                // reported, then the loop stops.
                                if (billing.hasIsPurchased && billing.isPurchased.Value && billing.hasIsAcknowledged && billing.isAcknowledged.Value)
                                {
                                    var sku = billing.sku.Value;
                                    var dic = new Dictionary<string, object>();
                                    dic.Add("sku", sku);
                                    dic.Add("from", BillingHelper.fromEvent);
                                    Contexts.sharedInstance.analytics.LogEvent("DormezoVipOpenedVip", dic);
                                    break;
                                }
                            }
                        }

                        var vipShopPanels = Contexts.sharedInstance.ui.GetEntitiesWithAsset("Ui/VipUI/VipShopPanel");
                        if (vipShopPanels.Count == 1)
                        {
                            vipShopPanels.SingleEntity().isDestroyed = true;
                        }
                        Contexts.sharedInstance.ui.Popup("Ui/VipUI/VipPanel");
                    }
                    billingContext.isVip = true;
                    global::Services.Storage.Save<bool>("VipState", true);
                }
                else
                {
                    billingContext.isVip = false;
                    global::Services.Storage.Save<bool>("VipState", false);
                }
            }
        }

        void HandleException(string condition, string stackTrace, UnityEngine.LogType type)
        {
            if (type == UnityEngine.LogType.Exception)
            {
                // Debug.Log writes LogType.Log, so this line does not re-enter the Exception
                // filter of either handler.
                Debug.Log("GameController, HandleException condition = " + condition + ", stackTrace = " + stackTrace);
                AnalyticeUtils.ReportException(condition, stackTrace);
            }
        }

        void HandleExceptionThreaded(string condition, string stackTrace, UnityEngine.LogType type)
        {
            if (type == UnityEngine.LogType.Exception && System.Threading.Thread.CurrentThread.ManagedThreadId != _mainThreadId)
            {
                Debug.Log("GameController, HandleExceptionThreaded condition = " + condition + ", stackTrace = " + stackTrace);
                AnalyticeUtils.ReportException(condition, stackTrace);
            }
        }

    }
}
