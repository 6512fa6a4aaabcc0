/*
 * Settings popup for the MP3 and MV sync offsets, vibration, language, login, purchase restore and
 * version display. RefreshView fills the two delay sliders from stored millisecond values and the
 * vibration switch from storage. OnClose writes the slider values back, and the login, logout and
 * language buttons call OnClose before opening their next popup or message box. RegisterListeners
 * creates login, user-info and UI entities that carry listeners: login changes swap the login and
 * logout buttons, avatar changes reload the head image, and a language change updates its label.
 * OnDestroy destroys those three entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine.UI;
using static Services;
using UnityImageLoader;
using UnityEngine;
using I2.Loc;
using Sources.Mono.Utils;

namespace Sources.Mono.Views.Ui.SettingUI
{
    public class SettingPanel : BasePopupPanel, IEventListener, IAnyLoginListener,
        IAnyLoginRemovedListener, IAnyUserAvatarListener, IAnyUserAvatarRemovedListener,
        IAnyUserNameListener, IAnyUserNameRemovedListener, IAnyCurrentLangListener
    {
        public CircleImage headImage;
        public Text txtName;
        public Button btnLogin;
        public Button btnLogout;
        public Button btnBilling;
        public Text txtLanguage;
        public Text txtVersion;
        public Image imgShock;
        public Text textShockOff;
        public Text textShockOn;
        public DelaySliderBar mp3SliderBar;
        public DelaySliderBar mvSliderBar;
        public Text textMp3Delay;
        public Text textMvDelay;
        public Button AutoPlayBtn;
        public Button UnlockBtn;

        private LoginEntity _lgEntity;
        private UserInfoEntity _userInfoEntity;
        private UiEntity _uiEntity;

        /// <summary>
        /// Holds the current vibration setting; OnShock saves it to ShockState and to the user
        /// state.
        /// </summary>
        private bool _isShock;

        public override void RefreshView(Contexts contexts, IEntity entity)
        {
            txtVersion.text = DeviceUtils.getVersion();
            txtLanguage.text = LocalizationManager.CurrentLanguage;

            // The slider shows the offset from a 0.156 s baseline, so a stored 200 ms gives 0.044
            // s; OnClose reverses this.
            mp3SliderBar.SetProcess((_contexts.userState.mp3Delay.value / 1000f) - 0.156f);
            mp3SliderBar.setAction(RefreshMp3Slider);
            // Draws the label once now; setAction hands the same method to the slider.
            RefreshMp3Slider();

            // Uses the same scheme with a 0.022 s baseline, so a stored 22 ms puts the slider at
            // 0.
            mvSliderBar.SetProcess((_contexts.userState.youtubeDelay.value / 1000f) - 0.022f);
            mvSliderBar.setAction(RefreshMvSlider);
            RefreshMvSlider();

            // A missing ShockState key means vibration is on.
            _isShock = !Storage.KeyExists("ShockState") || Storage.Load<bool>("ShockState");
            RefreshShockState(_isShock);

            AutoPlayBtn.gameObject.SetActive(false);
            UnlockBtn.gameObject.SetActive(false);

        }
        
        public void RefreshMp3Slider()
        {
            var formatString = "MP3 : +{0:0.000}s";
            // Negative values already print their minus sign, so "+" is added only for zero and
            // up: 0.044 gives "MP3 : +0.044s" and -0.05 gives "MP3 : -0.050s".
            if (mp3SliderBar.cur < 0)
            {
                formatString = "MP3 : {0:0.000}s";
            }
            textMp3Delay.text = string.Format(formatString, mp3SliderBar.cur);
        }

        public void RefreshMvSlider()
        {
            var formatString = "MV : +{0:0.000}s";
            if (mvSliderBar.cur < 0)
            {
                formatString = "MV : {0:0.000}s";
            }
            textMvDelay.text = string.Format(formatString, mvSliderBar.cur);
        }
        
        public void OnClose()
        {
            SoundPlayer.Instance.ButtonClose();
            ((UiEntity) _entity).isDestroyed = true;
            // Adds each baseline back and scales to milliseconds, inverting RefreshView; the int
            // cast truncates rather than rounds.
            _contexts.userState.ReplaceMp3Delay((int)((mp3SliderBar.cur + 0.156f) * 1000));
            _contexts.userState.ReplaceYoutubeDelay((int)((mvSliderBar.cur + 0.022f) * 1000));
        }

        public void OnBtnLogin()
        {
            // OnClose runs first, so the delays are saved and this panel is closed before the
            // login popup opens.
            OnClose();
            _contexts.ui.Popup("Ui/LoginUI/LoginPanel");
        }

        public void OnBtnLogout()
        {
            // Saves and closes through OnClose before the confirmation box appears.
            OnClose();
            var uiEntity = Contexts.sharedInstance.ui.CreateEntity();
            // DoLogout is handed to the message box as a callback, and nothing is flagged for
            // logout until it is invoked.
            uiEntity.ReplaceMsgBox("Logout", "LogoutTips", "CANCEL", "CONFIRM", null, DoLogout);
            Contexts.sharedInstance.ui.MsgBox(uiEntity);
        }

        public void OnBtnLanguage()
        {
            // Also closes first, saving the delays before the language popup opens.
            OnClose();
            _contexts.ui.Popup("Ui/SettingUI/LanguageSettingPanel");
        }

        public void OnBilling()
        {
            BillingHelper.restore();   
        }

        public void OnShock()
        {
            // Flips the setting, saves it, redraws the switch and pushes it to the user state;
            // switching on also vibrates once.
            _isShock = !_isShock;
            Storage.Save<bool>("ShockState", _isShock);
            RefreshShockState(_isShock);
            _contexts.userState.ReplaceVibrateSetting(_isShock);
            if (_isShock)
                DeviceUtils.doVibrate(3);
        }

        private void RefreshShockState(bool isShock)
        {
            if (isShock)
            {
                // On puts the knob at x = 48, gives the on label the (176, 92, 30) colour and
                // gives the off label (51, 57, 80); off mirrors both.
                imgShock.transform.localPosition = new Vector3(48f, 0f);
                textShockOff.color = new Color(51 / 255f, 57 / 255f, 80 / 255f);
                textShockOn.color = new Color(176 / 255f, 92 / 255f, 30 / 255f);
            }
            else
            {
                imgShock.transform.localPosition = new Vector3(-48f, 0f);
                textShockOff.color = new Color(176 / 255f, 92 / 255f, 30 / 255f);
                textShockOn.color = new Color(51 / 255f, 57 / 255f, 80 / 255f);
            }
        }

        private void OnDestroy()
        {
            // Destroying the entities that carry the listeners stops further callbacks to this
            // destroyed panel.
            if (_lgEntity != null)
            {
                _lgEntity.Destroy();
                _lgEntity = null;
            }
            if (_userInfoEntity != null)
            {
                _userInfoEntity.Destroy();
                _userInfoEntity = null;
            }
            if (_uiEntity != null)
            {
                _uiEntity.Destroy();
                _uiEntity = null;
            }
        }

        public void RegisterListeners(Contexts contexts, IEntity entity)
        {
            // Each entity exists only to carry this panel's Any listeners.
            _lgEntity = _contexts.login.CreateEntity();
            _lgEntity.AddAnyLoginListener(this);
            _lgEntity.AddAnyLoginRemovedListener(this);

            _userInfoEntity = _contexts.userInfo.CreateEntity();
            _userInfoEntity.AddAnyUserAvatarListener(this);
            _userInfoEntity.AddAnyUserAvatarRemovedListener(this);
            _userInfoEntity.AddAnyUserNameListener(this);
            _userInfoEntity.AddAnyUserNameRemovedListener(this);
            
            _uiEntity = _contexts.ui.CreateEntity();
            _uiEntity.AddAnyCurrentLangListener(this);
        }

        private void DoLogout()
        {
            // Reads the context's unique login and DoLogout entities; either may be null.
            var lgEntity = _contexts.login.loginEntity;
            var doLogout = _contexts.login.doLogoutEntity;
            Debug.Log(string.Format("SettingPanel, loginEntity={0}, doLogoutEntity={1}", lgEntity, doLogout));
            // Flags a logout only while a login entity exists and no entity already carries
            // DoLogout, so a repeated confirm does not request it twice.
            if (lgEntity != null && doLogout == null)
            {
                lgEntity.isDoLogout = true;
                Debug.Log("SettingPanel, doLogout");
            }
        }

        public void OnAnyLogin(LoginEntity entity)
        {
            Debug.Log("SettingPanel, onAnyLogin");
            // An added login shows the logout button, and a removed login shows the login button.
            RefreshLoginState(true);
        }

        public void OnAnyLoginRemoved(LoginEntity entity)
        {
            Debug.Log("SettingPanel, onAnyLoginRemoved");
            RefreshLoginState(false);
        }

        public void OnAnyUserAvatar(UserInfoEntity entity, string avatar)
        {
            Debug.Log("SettingPanel, OnAnyUserAvatar");
            SetAvatar(avatar, headImage);
        }

        public void OnAnyUserAvatarRemoved(UserInfoEntity entity)
        {
            Debug.Log("SettingPanel, OnAnyUserAvatarRemoved");
            // Clearing the override sprite falls back to the image's own sprite.
            headImage.overrideSprite = null;
        }

        public void OnAnyUserName(UserInfoEntity entity, string v)
        {
            Debug.Log("SettingPanel, OnAnyUserName");
        }

        public void OnAnyUserNameRemoved(UserInfoEntity entity)
        {
            Debug.Log("SettingPanel, OnAnyUserNameRemoved");
        }

        public void OnAnyCurrentLang(UiEntity entity, string lang)
        {
            // Flags the entity that carried the language change as destroyed, then shows the new
            // language.
            entity.isDestroyed = true;
            txtLanguage.text = lang;
        }
        
        /// <summary>
        /// songList and langCode are parallel by index: DropdownEvent(1) picks "MainSongList_zh"
        /// and "zh", and indexes 0 and 7 hold the two English variants.
        /// </summary>
        private List<string> songList = new List<string>()
        {
            "MainSongList",
            "MainSongList_zh",
            "MainSongList_de",
            "MainSongList_ja",
            "MainSongList_ko",
            "MainSongList_pt",
            "MainSongList_es",
            "MainSongList_en"
        };
        List<string> langCode = new List<string>()
        {
            "en-US",
            "zh",
            "de",
            "ja",
            "ko",
            "pt",
            "es",
            "en-GB"
        };
        public Dropdown dropdownItem;

        private void RefreshLoginState(bool isLogin)
        {
            btnLogin.gameObject.SetActive(!isLogin);
            btnLogout.gameObject.SetActive(isLogin);
        }

        private void SetAvatar(string avatarUrl, CircleImage image)
        {
            // A null or empty URL leaves the current image unchanged.
            if (string.IsNullOrEmpty(avatarUrl))
            {
                Debug.Log("SettingPanel, SetAvatar, avatarUrl is empty");
                return;
            }
            ImageLoader.GetInstance().Display(image, avatarUrl);
        }

        private void UpdateDropdownView()
        {
            dropdownItem.options.Clear();
            for (var i = 0; i < songList.Count; i++)
            {
                var item = new Dropdown.OptionData();
                item.text = songList[i];
                dropdownItem.options.Add(item);
            }

            var defaultValue = 0;
            var lang = Storage.Load<string>("DeviceLanguage");
            if (lang != null)
            {
                if (lang.Contains("en"))
                {
                    if (lang.Contains("GB"))
                    {
                        defaultValue = 7;
                    }
                }
                else if (lang.Contains("zh"))
                {
                    defaultValue = 1;
                }
                else if (lang.Contains("de"))
                {
                    defaultValue = 2;
                }
                else if (lang.Contains("ja"))
                {
                    defaultValue = 3;
                }
                else if (lang.Contains("ko"))
                {
                    defaultValue = 4;
                }
                else if (lang.Contains("pt"))
                {
                    defaultValue = 5;
                }
                else if (lang.Contains("es"))
                {
                    defaultValue = 6;
                }
            }

            dropdownItem.value = defaultValue;
            dropdownItem.onValueChanged.AddListener((int v) => { DropdownEvent(v); });
        }

        public void DropdownEvent( int idx)
        {
            // Saves the language code for idx as DeviceLanguage; idx must fall within the eight
            // entries of both lists.
            var code = langCode[idx];
            Storage.Save<string>("DeviceLanguage", code);
            
            var name = songList[idx];
            var assetEntity = Contexts.sharedInstance.asset.GetEntityWithAssetId(name);
            // Replacing LocalVersion with its own value changes nothing stored, but it still fires
            // Entitas' replace events for that asset, which must exist.
            assetEntity.ReplaceLocalVersion(assetEntity.localVersion.value);
                    
            Contexts.sharedInstance.ui.CreateEntity().isMainSongListUpdate = true;
        }
    }
}
