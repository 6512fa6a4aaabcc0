/*
 * Runs the main menu screen. It sizes the song-list pages to the screen height, keeps the coin,
 * star, energy, ad and VIP widgets in step with Entitas state, and plays fly-in animations when
 * those values grow. RegisterListeners creates one listener entity per context and hooks two
 * signals, and OnDestroy destroys those entities and unhooks the signals. Value changes arrive
 * through the OnAny callbacks, and Update ticks the ad and energy countdowns and the effect
 * cooldowns each frame. On enable, a timed chain plays the star animation, then the coin
 * animation, then raises a UI trigger and hides the touch panel.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using deVoid.Utils;
using Entitas;
using Newtonsoft.Json;
using Sources.Mono.Utils;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace Sources.Mono.Views.Ui.MainUI
{
    public class MainPanel : UnityGameView, IEventListener, IAnyMainSongListUpdateListener, IAnyCoinListener,
        IAnyEnergyListener, IAnyTotalStarsListener, IAnyUserAvatarListener, IAnyUserAvatarRemovedListener,
        IAnyUserNameListener, IAnyUserNameRemovedListener, IAnyCoinAdTimesListener, IAnyVipListener, IAnyVipRemovedListener
    {
        public GameObject topLayout;
        public GameObject tabLayout;
        public GameObject scrollLayout;
        /// <summary>
        /// Indexed in step with songLists: SwitchTab reads tabImage[i] and tabText[i] for every i
        /// below songLists.Length, so both arrays need at least that many entries.
        /// </summary>
        public Image[] tabImage;
        public Text[] tabText;
        public Text totalStarsText;
        public Text energyText;
        public Text energyTimeText;
        public Text coinText;
        public CircleImage headImage;
        public Image vipImg;
        /// <summary>
        /// One ListView per tab page; page i belongs to the SongListType whose value is i + 1, and
        /// page 0 is the one LocalLastPlaySong scrolls.
        /// </summary>
        public ListView[] songLists;
        /// <summary>
        /// Active from OnEnable until DeactiveTouchPanel runs, which happens after the star and
        /// coin animations end.
        /// </summary>
        public GameObject touchPanel;
        public Button coinImageBg;
        public Button vipButton;
        public Button energyBtn;
        public Sprite energyBtnSprite;
        public Sprite energyVipBtnSprite;

        public Image coinAdPointImage;
        public Text coinAdCoinText;
        public Text coinAdCountText;
        public Text coinAdTimeText;
        
        public RawImage coinImage;
        public GameObject coinEffect;
        /// <summary>
        /// Cooldown in seconds for the coin landing burst. It is set to 0.2 when a burst spawns and
        /// counted down in Update, and a new burst spawns only at or below zero, so many coins
        /// landing together make at most one burst per 0.2 s.
        /// </summary>
        private float _coinEffectTime;
        public RawImage starImage;
        public GameObject starEffect;
        /// <summary>
        /// Same 0.2 s cooldown rule as the coin one, applied to star landing bursts.
        /// </summary>
        private float _starEffectTime;
        public RawImage energyImage;
        public GameObject energyEffect;
        /// <summary>
        /// Same 0.2 s cooldown rule, shared by ShowEnergyAnim and OnVipFreeEnergySignal landings.
        /// </summary>
        private float _energyEffectTime;


        private UiEntity _uiEntity;
        private UserStateEntity _usEntity;
        private UserInfoEntity _userEntity;
        private BillingEntity _billingEntity;
        private SongListType _listType;
        private bool _hasLiuhai;
        /// <summary>
        /// Set on the first Awake so LocalLastPlaySong is scheduled once per instance.
        /// </summary>
        private bool _firstFlag;
        /// <summary>
        /// Set once the VIP layout of the energy text is applied, so UpdateEnergyTime moves the
        /// text only on the first VIP frame.
        /// </summary>
        private bool _vipEnergyFlag;
        /// <summary>
        /// True while the timed free-energy display is shown; UpdateEnergyTime uses it to call
        /// RefreshEnergy once when the window ends.
        /// </summary>
        private bool _vipFreeEnergyFlag;
        /// <summary>
        /// Templates loaded in Awake and cloned by the star, energy and free-energy fly animations.
        /// </summary>
        private GameObject _starGo;
        private GameObject _energyGo;
        private GameObject _freeEnergyGo;
        /// <summary>
        /// Effect instances made by the animations. The ParticelCallBack methods destroy them one
        /// at a time, oldest first, and OnDisable destroys all of them at once.
        /// </summary>
        private readonly List<GameObject> _coinEffectList = new List<GameObject>();
        private readonly List<GameObject> _starEffectList = new List<GameObject>();
        private readonly List<GameObject> _energyEffectList = new List<GameObject>();

        private void Awake()
        {
            // When the game context is not flagged isLiuhai, the top bar, tabs and scroll area all
            // move up by 50 units together, which keeps their spacing to each other.
            if (!Contexts.sharedInstance.game.isLiuhai)
            {
                var moveDistance = 50;
                topLayout.transform.position += new Vector3(0, moveDistance);
                tabLayout.transform.position += new Vector3(0, moveDistance);
                scrollLayout.transform.position += new Vector3(0, moveDistance);
            }

            // The scroll height is the screen height in design units plus the layout's world Y.
            // For example, a design width of 1080 on a 1080 by 2340 screen gives a scale of 1 and
            // a height of 2340 plus that Y. The Y is read after the shift above, so the shift also
            // changes the height.
            var transformPositionY = scrollLayout.transform.position.y;
            var rectTransform = scrollLayout.gameObject.GetComponent<RectTransform>();
            var sizeDelta = rectTransform.sizeDelta;
            sizeDelta = new Vector2(sizeDelta.x, DesignResolution.Width / Screen.width * Screen.height + transformPositionY);
            rectTransform.sizeDelta = sizeDelta;
            scrollLayout.gameObject.GetComponent<RectTransform>().sizeDelta = sizeDelta;
            // Each list's parent gets the same height, and its child named "Scrollbar Vertical"
            // moves to local Y 0. That child must exist under every parent, because the result of
            // Find is used without a check.
            for (var i = 0; i < songLists.Length; i++)
            {
                var parent = songLists[i].transform.parent;
                var delta = parent.GetComponent<RectTransform>().sizeDelta;

                delta.y = scrollLayout.gameObject.GetComponent<RectTransform>().sizeDelta.y;
                parent.GetComponent<RectTransform>().sizeDelta = delta;
                var trans = parent.transform.Find("Scrollbar Vertical");
                var pos = trans.localPosition;
                pos.y = 0;
                trans.localPosition = pos;
            }

            // _contexts must be set before the avatar, coin-ad and VIP reads below.
            _contexts = Contexts.sharedInstance;
            if (_contexts.userInfo.hasUserAvatar)
            {
                SetAvatar(_contexts.userInfo.userAvatar.avatar, headImage);
            }

            RefreshCoinAd();

            // Running UI effects stop here. OnEnable, which Unity calls after Awake, starts the
            // main menu effect again.
            UIEffectController.GetInstance().StopAllEffect();
            if (!_firstFlag)
            {
                _firstFlag = true;

                // LocalLastPlaySong runs after a delay equal to the last frame's duration rather
                // than inside Awake.
                Invoke(nameof(LocalLastPlaySong), Time.deltaTime);
            }

            // The subscription badge or the button shows by the VIP state restored at start.
            // OnAnyVip and OnAnyVipRemoved switch them later.
            var isVip = _contexts.billing.isVip;
            ShowVipView(isVip);

            // Loaded once here and reused as templates by ShowStarAnim, ShowEnergyAnim and
            // OnVipFreeEnergySignal.
            _starGo = Resources.Load<GameObject>("Prefabs/Effect/huangguan_dh_02");
            _energyGo = Resources.Load<GameObject>("Prefabs/Effect/tili_ftl_dh_01");
            _freeEnergyGo = Resources.Load<GameObject>("Prefabs/Effect/tili_ftl_dh_02");
        }

        /// <summary>
        /// Marks the UI entity stored by RefreshView as destroyed, so RefreshView must have run
        /// before this.
        /// </summary>
        public void OnClose()
        {
            ((UiEntity)_entity).isDestroyed = true;
        }

        /// <summary>
        /// Fills the star and coin counters from user state, redraws energy, and selects the All
        /// tab. Selecting the tab also tweens the scroll layout and later dispatches
        /// SwitchSongTypeSignal.
        /// </summary>
        public override void RefreshView(Contexts contexts, IEntity entity)
        {
            base.RefreshView(contexts, entity);
            _entity = entity;

            totalStarsText.text = contexts.userState.totalStars.value.ToString();
            coinText.text = contexts.userState.coin.value.ToString();
            RefreshEnergy();

            OnTabBtn(SongListType.All);
        }

        /// <summary>
        /// Scrolls the first list to the item that holds the last played song id from storage. Each
        /// song list item is scanned for that id, and a found item's index minus one becomes the
        /// target, so an item index of 5 scrolls to position 4. With no stored id nothing happens;
        /// with no match the list goes to position 0.
        /// </summary>
        private void LocalLastPlaySong()
        {
            var songId = global::Services.Storage.KeyExists("LastPlaySongId")
                ? global::Services.Storage.Load<string>("LastPlaySongId")
                : "";
            if (!string.IsNullOrEmpty(songId))
            {
                var index = 0;
                foreach (var songListEntity in _contexts.songList.GetGroup(SongListMatcher.SongListItem))
                {
                    foreach (var song in songListEntity.songListItem.songs)
                    {
                        if (songId == song.ToString())
                        {
                            index = songListEntity.songListItem.index;
                            break;
                        }
                    }

                    if (index != 0)
                    {
                        index -= 1;
                        break;
                    }
                }


                songLists[0].GotoIndex(index, 0);
            }
        }

        private void RefreshSongList(SongListType songListType)
        {
            // Pages are zero-based while SongListType values start at 1, so a type of value 2
            // refills songLists[1].
            var index = (int)songListType - 1;
            songLists[index].ReFillData();
        }

        /// <summary>
        /// An item with exactly one song goes straight to battle: the battle step becomes
        /// ValidateSongId with that id, and an analytics event is logged. Any other item opens the
        /// mode panel with the item's index passed as the songIndex parameter.
        /// </summary>
        private void PlaySong(int songIndex)
        {
            var entity = _contexts.songList.GetEntityWithSongListItem(songIndex);
            if (entity.songListItem.songs.Length == 1)
            {
                var songId = entity.songListItem.songs[0].ToString();
                _contexts.battle.ReplaceBattleStep(songId, BattleStep.ValidateSongId);

                var data = new Dictionary<string, object>();
                data.Add("song_id", songId);
                _contexts.analytics.LogEvent("DormezoClickMainSongPlay", data);
            }
            else
            {
                var panelEntity = _contexts.ui.CreateEntity();
                var ps = new Dictionary<string, object> { ["songIndex"] = songIndex };
                panelEntity.AddUiParameter(ps);
                _contexts.ui.Popup("Ui/SongModeUI/ModePanel", panelEntity);
            }
        }

        /// <summary>
        /// Only the selected tab shows its image. Its label gets the first colour and every other
        /// label gets the second.
        /// </summary>
        private void SwitchTab(int index)
        {
            for (var i = 0; i < songLists.Length; i++)
            {
                tabImage[i].gameObject.SetActive(i == index);
                tabText[i].color = i == index
                    ? new Color(0.83137256f, 0.3137255f, 0.13333334f)
                    : new Color(1f, 0.7764706f, 0.29803923f);
            }
        }

        /// <summary>
        /// Stores the type, highlights its tab and slides the scroll layout to that page. pos.x is
        /// minus the page index times the design width, so a type of value 2 targets
        /// -DesignResolution.Width. SwitchSongTypeSignal is dispatched only when the 0.5 s OutCubic
        /// tween completes.
        /// </summary>
        private void OnTabBtn(SongListType type)
        {
            _listType = type;
            var index = (int)type - 1;
            SwitchTab(index);
            var pos = scrollLayout.transform.GetComponent<RectTransform>().anchoredPosition;
            pos.x = -index * DesignResolution.Width;

            DOTween.To(() => scrollLayout.transform.GetComponent<RectTransform>().anchoredPosition,
                    v => scrollLayout.transform.GetComponent<RectTransform>().anchoredPosition = v, pos, 0.5f)
                .SetEase(Ease.OutCubic).OnComplete(delegate
                {
                    Signals.Get<SwitchSongTypeSignal>().Dispatch(type);
                });
        }

        public void OnAllSongs()
        {
            OnTabBtn(SongListType.All);
            SoundPlayer.Instance.SwitchTab();
        }

        /// <summary>
        /// The collection list refills lazily, only when isRefreshCollectionList was set, for
        /// example by OnAnyMainSongListUpdate. The flag is cleared first, so each change causes one
        /// refill.
        /// </summary>
        public void OnFavoriteSongs()
        {
            if (_contexts.ui.isRefreshCollectionList)
            {
                _contexts.ui.isRefreshCollectionList = false;
                RefreshSongList(SongListType.Collection);
            }

            OnTabBtn(SongListType.Collection);
            SoundPlayer.Instance.SwitchTab();
        }

        public void OnHeadBtn()
        {
            _contexts.ui.Popup("Ui/SettingUI/SettingPanel");
        }

        /// <summary>
        /// Starts a rewarded ad only while free coin ads remain; the reward arrives later through
        /// AdRewardSignal in OnAdReward.
        /// </summary>
        public void OnAd()
        {
            if (_contexts.userState.coinAdTimes.value > 0)
            {
                AdPlayer.ShowRewardAd("MainPanelRewardAd");
            }
        }

        /// <summary>
        /// Both coin placements pick their reward from addCoinByWatchAd by the number of ads
        /// already used, which is coinAdMaxTimes minus the remaining coinAdTimes. With a maximum of
        /// 3 and 2 remaining, entry 1 is used. An index outside the list falls back to entry 0.
        /// Only the counter animation plays here, from the current coin value up by that reward.
        /// </summary>
        private void OnAdReward(string placeId)
        {
            if ("MainPanelRewardAd".Equals(placeId) || "CoinPanelRewardAd".Equals(placeId))
            {
                var oriCoin = _contexts.userState.coin.value;
                var coinAdTimes = _contexts.config.coinAdMaxTimes.value - _contexts.userState.coinAdTimes.value;
                if (coinAdTimes < 0 || coinAdTimes >= _contexts.config.addCoinByWatchAd.value.Count)
                {
                    coinAdTimes = 0;
                }

                var coinCount = oriCoin + _contexts.config.addCoinByWatchAd.value[coinAdTimes];
                ShowCoinAnim(oriCoin, coinCount);
            }else if ("EnergePanelRewardAd".Equals(placeId))
            {
                // For the energy placement, the current energy is taken to already include the
                // reward. The start value subtracts addEnergyByWatchAd, and the animation counts
                // up to the present value.
                var oriEnergy = _contexts.userState.energy.value - _contexts.config.addEnergyByWatchAd.value;
                var nowEnergy = _contexts.userState.energy.value;
            
                ShowEnergyAnim(oriEnergy, nowEnergy);
            }
        }

        public void OnCoin()
        {
            _contexts.ui.Popup("Ui/Misc/CoinPanel");
        }
        
        /// <summary>
        /// The energy panel opens only for non-VIP users outside the free-energy window. The window
        /// is active while the seconds since userVipFreeEnergyTime are fewer than
        /// vipFreeEnergyTime.
        /// </summary>
        public void OnEnergy()
        {
            if (_contexts.billing.isVip)
            {
                return;
            }
            if (TimeUtils.UtcNow() - _contexts.userState.userVipFreeEnergyTime.value < _contexts.config.vipFreeEnergyTime.value)
            {
                return;
            }
            _contexts.ui.Popup("Ui/Misc/EnergyPanel");
        }

        /// <summary>
        /// Each context gets its own listener entity holding this panel, so OnDestroy can drop
        /// every registration by destroying four entities. The two signal handlers added here are
        /// removed in OnDestroy; until then the signals keep calling into this panel.
        /// </summary>
        public void RegisterListeners(Contexts contexts, IEntity entity)
        {
            _contexts = Contexts.sharedInstance;
            _billingEntity = contexts.billing.CreateEntity();
            _billingEntity.AddAnyVipListener(this);
            _billingEntity.AddAnyVipRemovedListener(this);
            _uiEntity = contexts.ui.CreateEntity();
            _uiEntity.AddAnyMainSongListUpdateListener(this);
            _usEntity = contexts.userState.CreateEntity();
            _usEntity.AddAnyCoinListener(this);
            _usEntity.AddAnyEnergyListener(this);
            _usEntity.AddAnyTotalStarsListener(this);
            _usEntity.AddAnyCoinAdTimesListener(this);
            _userEntity = contexts.userInfo.CreateEntity();
            _userEntity.AddAnyUserNameListener(this);
            _userEntity.AddAnyUserNameRemovedListener(this);
            _userEntity.AddAnyUserAvatarListener(this);
            _userEntity.AddAnyUserAvatarRemovedListener(this);
            Signals.Get<AdRewardSignal>().AddListener(OnAdReward);
            Signals.Get<VipFreeEnergySignal>().AddListener(OnVipFreeEnergySignal);
        }

        /// <summary>
        /// The null checks cover a panel whose listeners were never registered. Each field is
        /// cleared after its entity is destroyed.
        /// </summary>
        private void OnDestroy()
        {
            if (_billingEntity != null)
            {
                _billingEntity.Destroy();
                _billingEntity = null;
            }

            if (_uiEntity != null)
            {
                _uiEntity.Destroy();
                _uiEntity = null;
            }

            if (_usEntity != null)
            {
                _usEntity.Destroy();
                _usEntity = null;
            }

            if (_userEntity != null)
            {
                _userEntity.Destroy();
                _userEntity = null;
            }

            Signals.Get<AdRewardSignal>().RemoveListener(OnAdReward);
            Signals.Get<VipFreeEnergySignal>().RemoveListener(OnVipFreeEnergySignal);
        }

        /// <summary>
        /// The triggering entity is a one-shot message, so it is marked destroyed at once. Every
        /// list refills, and the collection flag is set so OnFavoriteSongs refills that list again
        /// the next time its tab is chosen.
        /// </summary>
        public void OnAnyMainSongListUpdate(UiEntity entity)
        {
            entity.isDestroyed = true;

            _contexts.ui.isRefreshCollectionList = true;
            for (var i = 0; i < songLists.Length; i++)
            {
                songLists[i].ReFillData();
            }
        }

        /// <summary>
        /// When refreshCoin is false, this one change is skipped and the flag goes back to true, so
        /// the counter text is left as is. The next change updates the text normally.
        /// </summary>
        public void OnAnyCoin(UserStateEntity entity, int value)
        {
            if (!_contexts.ui.refreshCoin.value)
            {
                _contexts.ui.ReplaceRefreshCoin(true);
                return;
            }

            coinText.text = value.ToString();
        }

        /// <summary>
        /// Runs every frame and picks one of three displays: VIP, the timed free-energy window, or
        /// the normal count with a recovery countdown.
        /// </summary>
        private void UpdateEnergyTime()
        {
            // For VIP, the text is centred at Y 0 and the timer is cleared only on the first VIP
            // frame, which _vipEnergyFlag guards.
            if (_contexts.billing.isVip)
            {
                if (!_vipEnergyFlag)
                {
                    _vipEnergyFlag = true;
                    var rectTransform = energyText.rectTransform;
                    rectTransform.localPosition = new Vector3(rectTransform.localPosition.x, 0);
                    energyTimeText.text = "";
                }

                return;
            }

            // In the free window, the text shows the infinity mark raised to Y 10, and the timer
            // shows the time left. With a 3600 s window started 1000 s ago, freeTime is 2600,
            // which gives 00:43:20.
            if (TimeUtils.UtcNow() - _contexts.userState.userVipFreeEnergyTime.value < _contexts.config.vipFreeEnergyTime.value)
            {
                energyText.text = "<size=45><color=#2387CDFF>∞</color></size>";
                var rectTransform = energyText.rectTransform;
                rectTransform.localPosition = new Vector3(rectTransform.localPosition.x, 10);
                var freeTime = _contexts.config.vipFreeEnergyTime.value -
                               (TimeUtils.UtcNow() - _contexts.userState.userVipFreeEnergyTime.value);

                var h = (int)(freeTime / 3600);
                var m = (int)(freeTime / 60 % 60);
                var s = (int)(freeTime % 60);
                energyTimeText.text = $"{h:D2}:{m:D2}:{s:D2}";
                _vipFreeEnergyFlag = true;
                return;
            }

            {
                // While energy is below max, the count sits at Y 10 above the countdown; at or
                // above max the countdown is blank and the count is centred at Y 0.
                if (_contexts.userState.energy.value < Contexts.sharedInstance.config.maxEnergy.value)
                {
                    var rectTransform = energyText.rectTransform;
                    rectTransform.localPosition = new Vector3(rectTransform.localPosition.x, 10);
                }
                else
                {
                    var rectTransform = energyText.rectTransform;
                    rectTransform.localPosition = new Vector3(rectTransform.localPosition.x, 0);
                }

                if (_contexts.userState.energy.value < _contexts.config.maxEnergy.value)
                {
                    // The countdown is energyRecoverTime seconds minus the milliseconds since
                    // energyTimestamp. With a 300 s recovery and 125000 ms elapsed, 175 s remain
                    // and the text reads 00:02:55.
                    var nowTime = TimeUtils.UtcNowMS();
                    var diff = nowTime - _contexts.userState.energyTimestamp.value;
                    var countDown = _contexts.config.energyRecoverTime.value * 1000f - diff;
                    countDown /= 1000f;
                    var h = (int)(countDown / 3600);
                    var m = (int)(countDown / 60f % 60);
                    var s = (int)(countDown % 60);
                    energyTimeText.text = $"{h:D2}:{m:D2}:{s:D2}";
                }
                else
                {
                    energyTimeText.text = "";
                }

                // On the first normal frame after the free window ends, the flag clears and the
                // count is redrawn in place of the infinity mark.
                if (_vipFreeEnergyFlag)
                {
                    _vipFreeEnergyFlag = false;
                    RefreshEnergy();
                }
            }
        }

        /// <summary>
        /// While VIP or in the free-energy window, this shows the infinity mark and the VIP button
        /// sprite. Otherwise it shows current over max energy with the normal sprite. Both use
        /// overrideSprite, so the Image's own sprite is never replaced.
        /// </summary>
        private void RefreshEnergy()
        {
            if (TimeUtils.UtcNow() - _contexts.userState.userVipFreeEnergyTime.value < _contexts.config.vipFreeEnergyTime.value || _contexts.billing.isVip)
            {
                energyText.text = "<size=45><color=#2387CDFF>∞</color></size>";
                energyBtn.GetComponent<Image>().overrideSprite = energyVipBtnSprite;
            }
            else
            {
                var str = "<size=42><color=#2387CDFF>{0}</color></size> / {1}";
                str = string.Format(str, _contexts.userState.energy.value, _contexts.config.maxEnergy.value);
                energyText.text = str;
                energyBtn.GetComponent<Image>().overrideSprite = energyBtnSprite;
            }
        }

        /// <summary>
        /// Uses the same one-change skip as OnAnyCoin, keyed on refreshEnergy.
        /// </summary>
        public void OnAnyEnergy(UserStateEntity entity, int value)
        {
            if (!_contexts.ui.refreshEnergy.value)
            {
                _contexts.ui.ReplaceRefreshEnergy(true);
                return;
            }

            RefreshEnergy();
        }

        /// <summary>
        /// The text updates only when no fly-stars record exists or its oriStars is negative.
        /// DelayShowFlyStars resets oriStars to -1 after use, so changes made while a star
        /// animation is pending are left to that animation's counter.
        /// </summary>
        public void OnAnyTotalStars(UserStateEntity entity, int value)
        {
            if (_contexts.ui.flyStarsEntity == null || _contexts.ui.flyStars.oriStars < 0)
            {
                totalStarsText.text = value.ToString();
            }
        }

        public void OnAnyUserAvatar(UserInfoEntity entity, string avatar)
        {
            SetAvatar(avatar, headImage);
        }

        public void OnAnyUserAvatarRemoved(UserInfoEntity entity)
        {
            headImage.overrideSprite = null;
        }

        public void OnAnyUserName(UserInfoEntity entity, string name)
        {
        }

        public void OnAnyUserNameRemoved(UserInfoEntity entity)
        {
        }

        /// <summary>
        /// An empty or null url only logs and keeps the current image; any other url goes to the
        /// image loader for display.
        /// </summary>
        private void SetAvatar(string avatarUrl, CircleImage image)
        {
            if (string.IsNullOrEmpty(avatarUrl))
            {
                Debug.Log("MainPanel, SetAvatar, avatarUrl is empty");
                return;
            }

            UnityImageLoader.ImageLoader.GetInstance().Display(image, avatarUrl);
        }

        /// <summary>
        /// With ads remaining, the badge shows the next reward, taken from addCoinByWatchAd at
        /// coinAdMaxTimes minus remaining, along with the remaining count. With none left, every
        /// part is hidden or cleared, and UpdateCoinAd fills the timer each frame.
        /// </summary>
        private void RefreshCoinAd()
        {
            if (_contexts.userState.coinAdTimes.value > 0)
            {
                coinAdPointImage.gameObject.SetActive(true);
                coinAdCoinText.text = "+" + _contexts.config.addCoinByWatchAd.value[_contexts.config.coinAdMaxTimes.value - _contexts.userState.coinAdTimes.value].ToString();
                coinAdCountText.text = _contexts.userState.coinAdTimes.value.ToString();
                coinAdTimeText.text = "";
            }
            else
            {
                coinAdPointImage.gameObject.SetActive(false);
                coinAdCoinText.text = "";
                coinAdCountText.text = "";
                coinAdTimeText.text = "";
            }
        }

        /// <summary>
        /// Only while no coin ads remain, this shows the time left until coinAdRecoverTime seconds
        /// have passed since coinAdWatchTime, using the same h:m:s arithmetic as the energy
        /// countdown.
        /// </summary>
        private void UpdateCoinAd()
        {
            if (_contexts.userState.coinAdTimes.value <= 0)
            {
                var nowTime = TimeUtils.UtcNowMS();
                var diff = nowTime - _contexts.userState.coinAdWatchTime.value;
                var countDown = _contexts.config.coinAdRecoverTime.value * 1000f - diff;
                countDown /= 1000f;
                var h = (int)(countDown / 3600);
                var m = (int)(countDown / 60f % 60);
                var s = (int)(countDown % 60);
                coinAdTimeText.text = $"{h:D2}:{m:D2}:{s:D2}";
            }
        }

        /// <summary>
        /// The three effect cooldowns count down only while positive, so they stop at or just below
        /// zero.
        /// </summary>
        private void Update()
        {
            UpdateCoinAd();
            UpdateEnergyTime();

            if (_coinEffectTime > 0)
            {
                _coinEffectTime -= Time.deltaTime;
            }

            if (_starEffectTime > 0)
            {
                _starEffectTime -= Time.deltaTime;
            }

            if (_energyEffectTime > 0)
            {
                _energyEffectTime -= Time.deltaTime;
            }
        }

        public void OnAnyCoinAdTimes(UserStateEntity entity, int value)
        {
            RefreshCoinAd();
        }

        /// <summary>
        /// The coin animation plays only if a fly-coins record exists, the coin value is above its
        /// oriCoins, and playAnim is set. The record is then reset to -1 and false either way, so
        /// the same gain is not animated twice. The UI trigger and the touch-panel release wait for
        /// the animation time, or use a zero delay when nothing was animated.
        /// </summary>
        private void DelayShowFlyCoins()
        {
            var coinAnimTime = 0f;
            if (_contexts.ui.flyCoinsEntity != null)
            {
                if (_contexts.userState.coin.value > _contexts.ui.flyCoins.oriCoins &&
                    _contexts.ui.flyCoins.playAnim)
                {
                    coinAnimTime = ShowCoinAnim(_contexts.ui.flyCoins.oriCoins, _contexts.userState.coin.value);
                }

                _contexts.ui.ReplaceFlyCoins(-1, false);
            }

            Invoke(nameof(CheckOtherPanel), coinAnimTime);
            Invoke(nameof(DeactiveTouchPanel), coinAnimTime);
        }

        /// <summary>
        /// Applies the same check and reset for stars, then schedules DelayShowFlyCoins after the
        /// star animation time, so stars always play before coins.
        /// </summary>
        private void DelayShowFlyStars()
        {
            var starAnimTime = 0f;
            if (_contexts.ui.flyStarsEntity != null)
            {
                if (_contexts.userState.totalStars.value > _contexts.ui.flyStars.oriStars &&
                    _contexts.ui.flyStars.playAnim)
                {
                    starAnimTime = ShowStarAnim(_contexts.ui.flyStars.oriStars, _contexts.userState.totalStars.value);
                }

                _contexts.ui.ReplaceFlyStars(-1, false);
            }

            Invoke(nameof(DelayShowFlyCoins), starAnimTime);
        }

        /// <summary>
        /// Raises a UI entity flagged isUITrigger once the on-enable animations are done.
        /// </summary>
        private void CheckOtherPanel()
        {
            _contexts.ui.CreateEntity().isUITrigger = true;
        }

        private void DeactiveTouchPanel()
        {
            touchPanel.gameObject.SetActive(false);
        }

        /// <summary>
        /// Each enable stops this object's audio and restarts the main menu effect. It then
        /// activates the touch panel, starts the star, coin and trigger chain 0.2 s later, and
        /// dispatches UpdateCellSignal with true.
        /// </summary>
        private void OnEnable()
        {
            var currentAudioSource = GetComponent<AudioSource>();
            if (currentAudioSource != null)
            {
                currentAudioSource.Stop();
            }

            UIEffectController.GetInstance().PlayMainUIEffect();

            touchPanel.gameObject.SetActive(true);
            Invoke(nameof(DelayShowFlyStars), 0.2f);
            Signals.Get<UpdateCellSignal>().Dispatch(true);
        }

        /// <summary>
        /// The ListeningSong's songId is cleared along with stopping the audio. The main UI effect
        /// stops only while the effect camera exists, and every tracked star, coin and energy
        /// effect is destroyed.
        /// </summary>
        private void OnDisable()
        {
            var currentAudioSource = GetComponent<AudioSource>();
            if (currentAudioSource != null)
            {
                currentAudioSource.Stop();
                var listeningSong = currentAudioSource.gameObject.GetComponent<ListeningSong>();
                if (listeningSong != null) listeningSong.songId = null;
            }

            if (GameObjectCache.UIEffectCamera)
                UIEffectController.GetInstance().StopMainUIEffect();

            foreach (var coinEffect in _coinEffectList)
            {
                Destroy(coinEffect);
            }

            _coinEffectList.Clear();
            
            foreach (var starEffect in _starEffectList)
            {
                Destroy(starEffect);
            }

            _starEffectList.Clear();
            
            foreach (var energyEffect in _energyEffectList)
            {
                Destroy(energyEffect);
            }

            _energyEffectList.Clear();
        }

        /// <summary>
        /// Flies all 15 pooled coins whatever the amount gained, and returns the total time: 0.3 +
        /// 0.4 + 15 × 0.05 = 1.45 s.
        /// </summary>
        private float ShowCoinAnim(int oriCoins, int nowCoins)
        {
            Vector3[] posArr =
            {
                new Vector3(-160, 9, -100),
                new Vector3(-133, -144, -100),
                new Vector3(-12, -222, -100),
                new Vector3(58, 72, -100),
                new Vector3(102, -48, -100),
                new Vector3(-85, 49, -100),
                new Vector3(-111, -68, -100),
                new Vector3(-13, -96, -100),
                new Vector3(66, -145, -100),
                new Vector3(-19, 110, -100),
                new Vector3(-67, -173, -100),
                new Vector3(147, 37, -100),
                new Vector3(92, -201, -100),
                new Vector3(-120, -223, -100),
                new Vector3(0, 0, -100),
            };

            // The coin icon's world position is turned into a screen point and then into this
            // panel's local space, so the path ends on the icon wherever the layout placed it.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.GetComponent<RectTransform>(),
                GameObjectCache.UICamera.WorldToScreenPoint(coinImage.transform.position),
                GameObjectCache.UICamera,
                out var starMovePos);

            var flyTime = 0.3f;
            var moveTime = 0.4f;
            var lagTime = 0.05f;
            var length = posArr.Length;
            for (var i = 0; i < length; ++i)
            {
                var endPos = posArr[i];
                var coin = GameObjManager.Instance.PopGameObject(GameObjType.FlyCoin);
                coin.SetActive(true);
                coin.transform.SetParent(transform);
                coin.transform.localScale = new Vector3(150, 150, 150);
                coin.transform.localPosition = new Vector3(0, 0, -100);
                // Random.Range with ints returns 0 to 9, so each animator starts at a normalized
                // time from 0.0 to 0.9 and the coins do not spin in step.
                coin.GetComponent<Animator>().Play("jinbi_dh_01", -1, Random.Range(0, 10) / 10f);
                // DOTween's CubicBezier path takes a waypoint followed by two control points. Here
                // the end is the icon, one control lies near the start and one near the icon, and
                // each control is jittered by up to 50 units.
                var path = new[]
                {
                    new Vector3(starMovePos.x, starMovePos.y, endPos.z),
                    coin.transform.localPosition + new Vector3(Random.Range(-50, 50), Random.Range(-50, 50)),
                    new Vector3(starMovePos.x, starMovePos.y, endPos.z) + new Vector3(Random.Range(-50, 50), Random.Range(-50, 50)),
                };
                // Each coin first eases out to its spread slot, then follows the curve to the
                // icon. Coin i's curve lasts 0.4 + i × 0.05 s, so later coins land later.
                DOTween.Sequence()
                    .Append(coin.transform.DOLocalMove(endPos, flyTime).SetEase(Ease.OutSine))
                    .Append(coin.transform.DOLocalPath(path, moveTime + i * lagTime, PathType.CubicBezier).SetEase(Ease.InSine)
                        .OnComplete(delegate
                        {
                            // On landing, the coin goes back to the pool. At most one pooled burst
                            // spawns per 0.2 s, and each burst is pushed back to the pool after 2
                            // s.
                            GameObjManager.Instance.PushGameObject(coin);
                            if (_coinEffectTime <= 0)
                            {
                                var effect = GameObjManager.Instance.PopGameObject(GameObjType.CoinEffect);
                                effect.SetActive(true);
                                effect.transform.SetParent(coinImage.transform);
                                effect.transform.localScale = new Vector3(100, 100, 100);
                                effect.transform.localPosition = Vector3.zero;
                                DOTween.Sequence().SetDelay(2f).AppendCallback(delegate
                                {
                                    GameObjManager.Instance.PushGameObject(effect);
                                });
                                _coinEffectTime = 0.2f;
                            }

                            DeviceUtils.doVibrate(1);
                        }));
                // A separate sequence shrinks the coin from scale 150 to 70 during its curve,
                // starting after the same fly time.
                DOTween.Sequence()
                    .AppendInterval(flyTime)
                    .Append(coin.transform.DOScale(70, moveTime + i * lagTime));
            }

            // The counter tween starts after flyTime + moveTime, when the first coin can land, and
            // runs 15 × 0.05 = 0.75 s from oriCoins up to nowCoins.
            var lagDuration = length * lagTime;
            coinText.text = oriCoins.ToString();
            DOTween.To(() => oriCoins, value => coinText.text = value.ToString(), nowCoins, lagDuration)
                .SetEase(Ease.InSine)
                .SetDelay(flyTime + moveTime);
            SoundPlayer.Instance.FlyCoin();
            return flyTime + moveTime + lagDuration;
        }

        /// <summary>
        /// Destroys the oldest tracked coin effect, if there is one; the star and energy versions
        /// below work the same way.
        /// </summary>
        public void CoinParticelCallBack()
        {
            if (_coinEffectList.Count > 0)
            {
                Destroy(_coinEffectList[0]);
                _coinEffectList.RemoveAt(0);
            }
        }  
        
        public void EnergyParticelCallBack()
        {
            if (_energyEffectList.Count > 0)
            {
                Destroy(_energyEffectList[0]);
                _energyEffectList.RemoveAt(0);
            }
        }

        /// <summary>
        /// Unlike coins, the number of stars follows the gain: a gain of up to 10 flies that many
        /// stars, and more than 10 flies all 15 slots. The template is instantiated at a far
        /// position, cloned under this panel for each star, and destroyed after the loop.
        /// </summary>
        private float ShowStarAnim(int oriStars, int nowStars)
        {
            Vector3[] posArr =
            {
                new Vector3(0, 0, -100),
                new Vector3(-49, 190, -100),
                new Vector3(88, 102, -100),
                new Vector3(-190, 56, -100),
                new Vector3(177, 20, -100),
                new Vector3(-215, -35, -100),
                new Vector3(112, -68, -100),
                new Vector3(-121, -118, -100),
                new Vector3(-37, -183, -100),
                new Vector3(-163, -174, -100),
                new Vector3(96, -174, -100),
                new Vector3(-243, -256, -100),
                new Vector3(132, -251, -100),
                new Vector3(0, -273, -100),
                new Vector3(-72, -352, -100),
            };

            RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.GetComponent<RectTransform>(),
                GameObjectCache.UICamera.WorldToScreenPoint(starImage.transform.position),
                GameObjectCache.UICamera,
                out var starMovePos);

            var parent = Instantiate(_starGo);
            parent.transform.position = new Vector3(9999, 9999, 9999);

            var flyTime = 0.6f;
            var moveTime = 0.4f;
            var lagTime = 0.08f;
            // With a gain of 3, three stars fly with a 0.1 s lag, the counter runs for 0.3 s, and
            // the method returns 0.6 + 0.4 + 0.3 = 1.3 s. With a gain of 12, 15 stars fly with a
            // 0.08 s lag, and the method returns 2.2 s.
            var endCount = nowStars - oriStars > 10 ? posArr.Length : nowStars - oriStars;
            if (endCount <= 10)
            {
                lagTime = 0.1f;
            }
            else if (endCount <= 5)
            {
                flyTime = 0.6f;
                lagTime = 0.2f;
            }

            for (var i = 0; i < endCount; ++i)
            {
                var endPos = posArr[i];
                var star = Instantiate(parent, transform);
                star.transform.localPosition = new Vector3(0, 0, -100);
                star.GetComponent<Animator>().Play("huangguan_dh_02", -1, Random.Range(0, 10) / 10f);
                var path = new[]
                {
                    new Vector3(starMovePos.x, starMovePos.y, endPos.z),
                    star.transform.localPosition + new Vector3(Random.Range(-50, 50), Random.Range(-50, 50)),
                    new Vector3(starMovePos.x, starMovePos.y, endPos.z) + new Vector3(Random.Range(-50, 50), Random.Range(-50, 50)),
                };
                DOTween.Sequence()
                    .Append(star.transform.DOLocalMove(endPos, flyTime).SetEase(Ease.OutSine))
                    .Append(star.transform.DOLocalPath(path, moveTime + i * lagTime, PathType.CubicBezier).SetEase(Ease.InSine)
                        .OnComplete(delegate
                        {
                            // Landed stars are destroyed rather than pooled. Bursts are
                            // instantiated from starEffect, tracked in _starEffectList, and
                            // limited to one per 0.2 s.
                            Destroy(star);
                            if (_starEffectTime <= 0)
                            {
                                var effect = Instantiate(starEffect, starImage.transform);
                                effect.SetActive(true);
                                
                                _starEffectList.Add(effect);
                                _starEffectTime = 0.2f;
                            }

                            DeviceUtils.doVibrate(2);
                        }));
                DOTween.Sequence()
                    .AppendInterval(flyTime)
                    .Append(star.transform.DOScale(40, moveTime + i * lagTime));
            }

            Destroy(parent);
            var lagDuration = endCount * lagTime;
            totalStarsText.text = oriStars.ToString();
            DOTween.To(() => oriStars, value => totalStarsText.text = value.ToString(), nowStars, lagDuration)
                .SetEase(Ease.InSine)
                .SetDelay(flyTime + moveTime);
            SoundPlayer.Instance.FlyStar();
            return flyTime + moveTime + lagDuration;
        }

        public void StarParticelCallBack()
        {
            if (_starEffectList.Count > 0)
            {
                Destroy(_starEffectList[0]);
                _starEffectList.RemoveAt(0);
            }
        }

        /// <summary>
        /// Flies one icon per energy point gained, capped at the five slots, with a 0.3 s lag
        /// between curves, so a gain of 3 gives curves of 0.5, 0.8 and 1.1 s. There is no counter
        /// tween; each landing redraws the energy text and timer through UpdateEnergyTime and
        /// RefreshEnergy.
        /// </summary>
        private void ShowEnergyAnim(int oriEnergy, int nowEnergy)
        {
            Vector3[] posArr =
            {
                new Vector3(120, 102, -100),
                new Vector3(-60, 190, -100),
                new Vector3(-190, 56, -100),
                new Vector3(177, 20, -100),
                new Vector3(0, 0, -100),
            };

            RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.GetComponent<RectTransform>(),
                GameObjectCache.UICamera.WorldToScreenPoint(energyImage.transform.position),
                GameObjectCache.UICamera,
                out var starMovePos);

            var parent = Instantiate(_energyGo);
            parent.transform.position = new Vector3(9999, 9999, 9999);

            var flyTime = 0.5f;
            var moveTime = 0.5f;
            var lagTime = 0.3f;
            var endCount = nowEnergy - oriEnergy > posArr.Length ? posArr.Length : nowEnergy - oriEnergy;

            for (var i = 0; i < endCount; ++i)
            {
                var endPos = posArr[i];
                var energy = Instantiate(parent, transform);
                energy.transform.localPosition = new Vector3(0, 0, -100);
                energy.GetComponent<Animator>().Play("tili_ftl_dh_01", -1, Random.Range(0, 10) / 10f);
                var path = new[]
                {
                    new Vector3(starMovePos.x, starMovePos.y, endPos.z),
                    energy.transform.localPosition + new Vector3(Random.Range(-50, 50), Random.Range(-50, 50)),
                    new Vector3(starMovePos.x, starMovePos.y, endPos.z) + new Vector3(Random.Range(-50, 50), Random.Range(-50, 50)),
                };
                DOTween.Sequence()
                    .Append(energy.transform.DOLocalMove(endPos, flyTime).SetEase(Ease.OutSine))
                    .Append(energy.transform.DOLocalPath(path, moveTime + i * lagTime, PathType.CubicBezier).SetEase(Ease.InSine)
                        .OnComplete(delegate
                        {
                            Destroy(energy);
                            if (_energyEffectTime <= 0)
                            {
                                var effect = Instantiate(energyEffect, energyImage.transform);
                                effect.SetActive(true);
                                
                                _energyEffectList.Add(effect);
                                _energyEffectTime = 0.2f;
                            }
                            UpdateEnergyTime();
                            RefreshEnergy();
                            DeviceUtils.doVibrate(1);
                        }));
                DOTween.Sequence()
                    .AppendInterval(flyTime)
                    .Append(energy.transform.DOScale(40, moveTime + i * lagTime));
            }

            SoundPlayer.Instance.FlyEnergy();
            Destroy(parent);
        }

        /// <summary>
        /// Flies a single free-energy icon from 100 units above the panel centre to the energy
        /// icon. It waits 0.5 s, then follows a 0.5 s curve while shrinking to scale 0.4. On
        /// landing it spawns a limited burst and redraws energy, as ShowEnergyAnim does.
        /// </summary>
        private void OnVipFreeEnergySignal(bool value)
        {
            RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.GetComponent<RectTransform>(),
                GameObjectCache.UICamera.WorldToScreenPoint(energyImage.transform.position),
                GameObjectCache.UICamera,
                out var starMovePos);

            var parent = _freeEnergyGo;

            const float flyTime = 0.5f;
            const float moveTime = 0.5f;

            var energy = Instantiate(parent, transform);
            energy.transform.localPosition = new Vector3(0, 100f, -100);
            energy.GetComponent<Animator>().Play("tili_ftl_dh_01", -1, 0);
            var path = new[]
            {
                new Vector3(starMovePos.x, starMovePos.y, -100),
                energy.transform.localPosition + new Vector3(Random.Range(-50, 50), Random.Range(-50, 50), -100),
                new Vector3(starMovePos.x, starMovePos.y, -100) + new Vector3(Random.Range(-50, 50), Random.Range(-50, 50), -100),
            };
            DOTween.Sequence()
                .AppendInterval(flyTime)
                .Append(energy.transform.DOLocalPath(path, moveTime, PathType.CubicBezier).SetEase(Ease.InSine)
                    .OnComplete(delegate
                    {
                        Destroy(energy);
                        if (_energyEffectTime <= 0)
                        {
                            var effect = Instantiate(energyEffect, energyImage.transform);
                            effect.SetActive(true);
                            
                            _energyEffectList.Add(effect);
                            _energyEffectTime = 0.2f;
                        }
                        UpdateEnergyTime();
                        RefreshEnergy();
                        DeviceUtils.doVibrate(1);
                    }));
            DOTween.Sequence()
                .AppendInterval(flyTime)
                .Append(energy.transform.DOScale(0.4f, moveTime));
            SoundPlayer.Instance.FlyEnergy();
        }

        /// <summary>
        /// The VIP badge and the VIP button are mutually exclusive: one is active exactly when the
        /// other is not.
        /// </summary>
        private void ShowVipView(bool vis)
        {
            vipImg.gameObject.SetActive(vis);
            vipButton.gameObject.SetActive(!vis);
        }

        /// <summary>
        /// Besides swapping the badge and the energy display, this creates an isMainSongListUpdate
        /// entity. The MainSongListUpdate listener registered in RegisterListeners passes it to
        /// OnAnyMainSongListUpdate, which refills every song list.
        /// </summary>
        public void OnAnyVip(BillingEntity entity)
        {
            ShowVipView(true);
            RefreshEnergy();
            Contexts.sharedInstance.ui.CreateEntity().isMainSongListUpdate = true;
        }

        /// <summary>
        /// Mirrors OnAnyVip for the removed state, so the button returns and the energy count
        /// replaces the infinity mark.
        /// </summary>
        public void OnAnyVipRemoved(BillingEntity entity)
        {
            ShowVipView(false);
            RefreshEnergy();
            Contexts.sharedInstance.ui.CreateEntity().isMainSongListUpdate = true;
        }
    }
}
