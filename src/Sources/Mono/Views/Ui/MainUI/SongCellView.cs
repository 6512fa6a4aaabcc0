/*
 * Drives one song-list cell in the main menu. FillData picks a list type and position, and
 * UpdateCellIndex looks the entry up in a snapshot of song-list entities, then sets art, lock
 * state, price, stars, level icons, buttons and effects from song records and user state.
 * Snapshots live in _songList at slot (int)listType - 1 and are rebuilt in Awake, on list-update
 * events and, for the collection list, in OnEnable. Listener entities and global signals are
 * subscribed in Awake and removed in OnDestroy, and they redraw or patch the cell when records,
 * language, trial audio or list type change. Button handlers turn taps into popups, toasts,
 * favorite requests or messages sent up the hierarchy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using I2.Loc;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityImageLoader;
using Sources.Mono.Utils;

namespace Sources.Mono.Views.Ui.MainUI
{

    /// <summary>
    /// Carries the enabled flag for the SpriteMask on the play button; handled by
    /// OnButtonShinyMask.
    /// </summary>
    public class ButtonShinyMaskSignal : deVoid.Utils.ASignal<bool>
    {
    }
    
    /// <summary>
    /// Announces the active list type: a cell of the same type redraws, and any other cell hides
    /// its shiny effects.
    /// </summary>
    public class SwitchSongTypeSignal : deVoid.Utils.ASignal<SongListType>
    {
    }
    
    /// <summary>
    /// Asks every live cell to redraw its current position; the bool value is ignored.
    /// </summary>
    public class UpdateCellSignal : deVoid.Utils.ASignal<bool>
    {
    }

    /// <summary>
    /// Implements the Entitas Any-listener interfaces, so record, list and language changes reach
    /// each cell through listener entities it owns.
    /// </summary>
    public class SongCellView : MonoBehaviour, IAnySongRecordListener, IAnyMainSongListUpdateListener, IAnyCurrentLangListener
    {
        /// <summary>
        /// Shader property ID looked up once and reused whenever the cell's vertical offset is
        /// passed to the shiny effect materials.
        /// </summary>
        private static readonly int RectPositionY = Shader.PropertyToID("_RectPositionY");
        // WidgetSongInfo
        public RawImage songImage;
        public Image songFlagImage;
        public Text songFlagText;
        public Text songNameText;
        public Text authorNameText;

        public GameObject listenPanel;

        public GameObject starLayout;
        public GameObject lockLayout;
        public GameObject levelLayout;
        public Button playBtn;
        public Button buyBtn;
        public Text songPriceText;
        public LinkImageText unlockText;

        // WidgetSongOperation
        public Button favoriteBtn;
        public Button dislikeBtn;
        /// <summary>
        /// Difficulty icon slots; RefreshLevel fills them from the end backwards.
        /// </summary>
        public Image[] levelImgs;
        public Button rankBtn;

        public Text emptyText;

        public Image songTypeImg;

        public Image starImage;
        /// <summary>
        /// Index 0 is used for free songs and index 1 for paid songs; both need a MeshRenderer that
        /// takes the position property.
        /// </summary>
        public GameObject[] shinyEffect;
        public GameObject listenEffect;
        public Sprite starLightSprite;
        public Sprite starDarkSprite;
        /// <summary>
        /// Indexed by library level minus one, so level 1 uses element 0; the grey set below
        /// follows the same rule.
        /// </summary>
        public Sprite[] songLevelSprite;
        public Sprite[] songLevelGreySprite;

        /// <summary>
        /// Element 0 marks an unlocked free song, 1 a paid song, 2 a locked free song and 3 an
        /// empty cell.
        /// </summary>
        public Sprite[] songTypeSprite;
        /// <summary>
        /// Element 0 is used for free songs and element 1 for paid ones.
        /// </summary>
        public Sprite[] playBtnSprite;

        /// <summary>
        /// Five copies of starImage made in Awake; RefreshStars lays them out and lights them.
        /// </summary>
        private readonly List<Image> _starsImgs = new List<Image>();
        private Contexts _contexts;
        /// <summary>
        /// Snapshots of song-list entities indexed by (int)listType - 1; Awake replaces these empty
        /// placeholders, filling slot 0 from the All group and slot 1 from the Collection group.
        /// </summary>
        private readonly List<SongListEntity>[] _songList = new List<SongListEntity>[2] { new List<SongListEntity>(1024), new List<SongListEntity>(1024) };

        /// <summary>
        /// None makes UpdateCellIndex and most event handlers return without doing anything.
        /// </summary>
        public SongListType listType = SongListType.All;

        /// <summary>
        /// Entity created only to hold this cell's song-record listener; OnDestroy destroys it.
        /// </summary>
        private SongRecordEntity _srEntity;
        private UiEntity _uiEntity;
        /// <summary>
        /// Distinct song ids of the current entry, in order; element 0 is the id used for trial
        /// audio, ranking, buying and favoriting.
        /// </summary>
        private readonly List<string> _songIds = new List<string>(8);
        private readonly Color _deepGrey = new Color(0.4f, 0.4f, 0.4f, 1f);
        /// <summary>
        /// The entry's own index from songListItem, unlike _cellIndex, which is the position in the
        /// snapshot list and is set to -1 for an empty cell.
        /// </summary>
        private int _songIndex;
        private int _cellIndex;
        private bool _isListening;
        private AudioSource _mainAudio;

        private void Awake()
        {
            _contexts = Contexts.sharedInstance;
            _songList[0] = _contexts.songList.GetGroup(SongListMatcher.SongListTypeAll).GetEntities().ToList();
            _songList[1] = _contexts.songList.GetGroup(SongListMatcher.SongListTypeCollection).GetEntities().ToList();
            _srEntity = _contexts.songRecord.CreateEntity();
            _srEntity.AddAnySongRecordListener(this);
            _uiEntity = _contexts.ui.CreateEntity();
            _uiEntity.AddAnyMainSongListUpdateListener(this);
            _uiEntity.AddAnyCurrentLangListener(this);
            starImage.gameObject.SetActive(false);
            // Five is the most stars RefreshStars can light.
            for (int i = 0; i < 5; i++)
            {
                _starsImgs.Add(Instantiate(starImage, starLayout.transform));
            }

            // These signals stay subscribed even while the cell is disabled, so each handler
            // checks isActiveAndEnabled or guards the indexes itself.
            deVoid.Utils.Signals.Get<Mp3ListenLoadSignal>().AddListener(OnMp3ListenLoad);
            deVoid.Utils.Signals.Get<Mp3ListenPlaySignal>().AddListener(OnMp3ListenPlay);
            deVoid.Utils.Signals.Get<Mp3ListenStopSignal>().AddListener(OnMp3ListenStop);
            deVoid.Utils.Signals.Get<ButtonShinyMaskSignal>().AddListener(OnButtonShinyMask);
            deVoid.Utils.Signals.Get<SwitchSongTypeSignal>().AddListener(OnSwitchSongType);
            deVoid.Utils.Signals.Get<UpdateCellSignal>().AddListener(OnUpdateCellSignal);
            
            LocalizationManager.OnLocalizeEvent += LocalizeCallback;
        }

        private void OnDestroy()
        {
            // Destroying the listener entities stops record, list and language callbacks to a
            // destroyed cell.
            if (_srEntity != null)
            {
                _srEntity.Destroy();
                _srEntity = null;
            }

            if (_uiEntity != null)
            {
                _uiEntity.Destroy();
                _uiEntity = null;
            }

            
            deVoid.Utils.Signals.Get<Mp3ListenLoadSignal>().RemoveListener(OnMp3ListenLoad);
            deVoid.Utils.Signals.Get<Mp3ListenPlaySignal>().RemoveListener(OnMp3ListenPlay);
            deVoid.Utils.Signals.Get<Mp3ListenStopSignal>().RemoveListener(OnMp3ListenStop);
            deVoid.Utils.Signals.Get<ButtonShinyMaskSignal>().RemoveListener(OnButtonShinyMask);
            deVoid.Utils.Signals.Get<SwitchSongTypeSignal>().RemoveListener(OnSwitchSongType);
            deVoid.Utils.Signals.Get<UpdateCellSignal>().RemoveListener(OnUpdateCellSignal);
            LocalizationManager.OnLocalizeEvent -= LocalizeCallback;
        }

        public void UpdateCell()
        {
            UpdateCellIndex(_cellIndex);
        }

        public void OnUpdateCellSignal(bool v)
        {
            UpdateCell();
        }

        /// <summary>
        /// Expects data[0] to be a SongListType and data[1] the position; does nothing before Awake
        /// has set _contexts.
        /// </summary>
        public void FillData(params object[] data)
        {
            if (_contexts == null) return;
            listType = (SongListType)data[0];
            _cellIndex = (int)data[1];
            UpdateCellIndex(_cellIndex);
        }

        /// <summary>
        /// Every caller passes _cellIndex, and RefreshStars and RefreshLevel read _cellIndex rather
        /// than idx, so the two must match. Any out-of-range position, including every position in
        /// an empty list, shows the empty cell and stores -1.
        /// </summary>
        private void UpdateCellIndex(int idx)
        {
            if (_contexts == null || listType == SongListType.None) return;
            if (idx < 0 || idx >= _songList[(int)listType - 1].Count)
            {
                ShowEmptyCell(true);
                _cellIndex = -1;
                return;
            }

            // Restores the shared parts of the cell first; the later steps decide lock state,
            // buttons and stars.
            ShowEmptyCell(false);
            // init song list data
            var si = _songList[(int)listType - 1][idx].songListItem;
            // Library data comes from the entry's first song; if that song is missing, the method
            // stops with the cell half reset and _songIndex unchanged.
            var libSong = _contexts.songLib.GetEntityWithSongId(si.songs[0].ToString());
            if (libSong == null) return;
            _songIndex = si.index;
            SetSongName(libSong, idx);

            // && binds before ||, so the entry is unlocked for VIP, or when it is free and the
            // stars are enough. Example: price 0, unlockStars 30 and totalStars 25 stays locked
            // unless VIP; a paid song counts as unlocked only for VIP.
            var isUnlocked = Contexts.sharedInstance.billing.isVip || si.price == 0 && _contexts.userState.totalStars.value >= si.unlockStars;
          

            if (si.price == 0)
            {
                if (isUnlocked)
                {
                    songNameText.color = new Color(1f, 1f, 1f);
                    songImage.color = Color.white;
                }
                else
                {
                    songNameText.color = new Color(0xAF / 255f, 0xBC / 255f, 0xDF / 255f);
                    songImage.color = _deepGrey;
                }

                songFlagImage.gameObject.SetActive(false);
            }
            else
            {
                songImage.color = Color.white;
                songNameText.color = new Color(1f, 1f, 1f);
                songFlagImage.gameObject.SetActive(true);
            }

            var isFavorited = false;
            bool hasPlayed = false;
            // Starts true for VIP; a record marked purchased on any song of the entry also sets
            // it.
            var isPurchased = Contexts.sharedInstance.billing.isVip;
            int starCount = 0;
            _songIds.Clear();
            // Collects distinct ids and merges the record flags: one favorited, purchased or
            // played song marks the whole entry, and stars are summed.
            foreach (var songId in si.songs)
            {
                bool exist = false;
                foreach (var sid in _songIds)
                {
                    if (Convert.ToInt32(sid) == songId)
                    {
                        exist = true;
                        break;
                    }
                }

                if (!exist) _songIds.Add(songId.ToString());
                var songRecord = _contexts.songRecord.GetEntityWithSongRecord(songId.ToString());
                if (songRecord != null)
                {
                    if (songRecord.songRecord.isPurchased) isPurchased = true;
                    if (songRecord.songRecord.isFavorited) isFavorited = true;
                    if (songRecord.songRecord.hasPlayed || songRecord.songRecord.stars > 0) hasPlayed = true;
                    starCount += songRecord.songRecord.stars;
                }
            }

            // Both effects are hidden when the play button lies left or right of the visible
            // screen.
            var playBtnScreenPosition = RectTransformUtility.WorldToScreenPoint(GameObjectCache.UICamera, playBtn.transform.position);
            if (playBtnScreenPosition.x < 0 || playBtnScreenPosition.x > Screen.width)
            {
                shinyEffect[0].gameObject.SetActive(false);
                shinyEffect[1].gameObject.SetActive(false);
            }
            else
            {
                // Height of the ancestor three levels up, scaled by the screen-to-design width
                // ratio, then divided by screen height so the shader gets a fraction of the
                // screen.
                var gap = transform.parent.transform.parent.transform.parent.gameObject.GetComponent<RectTransform>().sizeDelta.y * (Screen.width / DesignResolution.Width);
                var props = new MaterialPropertyBlock();
                props.SetFloat(RectPositionY, gap / Screen.height);
                shinyEffect[0].GetComponent<MeshRenderer>().SetPropertyBlock(props);
                shinyEffect[1].GetComponent<MeshRenderer>().SetPropertyBlock(props);
                // The highlight is only for playable songs that have never been played, and never
                // for VIP users or on low-end devices.
                if ((isUnlocked || isPurchased) && !hasPlayed && !_contexts.billing.isVip && !Utils.DeviceUtils.IsLowEndMachine())
                {
                    if (si.price == 0)
                    {
                        shinyEffect[0].gameObject.SetActive(true);
                        shinyEffect[1].gameObject.SetActive(false);
                    }
                    else
                    {
                        shinyEffect[0].gameObject.SetActive(false);
                        shinyEffect[1].gameObject.SetActive(true);
                    }
                }
                else
                {
                    shinyEffect[0].gameObject.SetActive(false);
                    shinyEffect[1].gameObject.SetActive(false);
                }
            }

            RefreshStars(si.songs.Length);
            if (si.price == 0)
            {
                buyBtn.gameObject.SetActive(false);
                if (isUnlocked)
                {
                    lockLayout.SetActive(false);
                    levelLayout.SetActive(true);
                    playBtn.gameObject.SetActive(true);
                    songTypeImg.overrideSprite = songTypeSprite[0];
                }
                else
                {
                    lockLayout.SetActive(true);
                    levelLayout.SetActive(false);
                    playBtn.gameObject.SetActive(false);
                    var tip = LocalizationManager.GetTranslation("UnlockSong2");
                    // Shows how many stars are still needed; with unlockStars 30 and totalStars
                    // 25, the format argument is 5.
                    tip = string.Format(tip, si.unlockStars - _contexts.userState.totalStars.value);
                    unlockText.text = tip;
                    songTypeImg.overrideSprite = songTypeSprite[2];
                }

                playBtn.GetComponent<Image>().overrideSprite = playBtnSprite[0];
            }
            else
            {
                lockLayout.SetActive(false);
                levelLayout.SetActive(true);
                songTypeImg.overrideSprite = songTypeSprite[1];
                // Paid songs show their price on the buy button until they are purchased.
                if (isPurchased)
                {
                    playBtn.gameObject.SetActive(true);
                    buyBtn.gameObject.SetActive(false);
                }
                else
                {
                    playBtn.gameObject.SetActive(false);
                    buyBtn.gameObject.SetActive(true);
                    songPriceText.text = si.price.ToString();
                }
                
                playBtn.GetComponent<Image>().overrideSprite = playBtnSprite[1];
                
            }

            // refresh favorite and dislike buttons
            if (isUnlocked || isPurchased)
            {
                favoriteBtn.gameObject.SetActive(!isFavorited);
                dislikeBtn.gameObject.SetActive(isFavorited);
                starLayout.gameObject.SetActive(true);
            }
            else
            {
                favoriteBtn.gameObject.SetActive(false);
                dislikeBtn.gameObject.SetActive(false);
                starLayout.gameObject.SetActive(false);
            }

            // The picture loads later in a coroutine, and is skipped while the cell is inactive or
            // the entry has no picture.
            SetSongImage(libSong);

            RefreshLevel(isUnlocked, isPurchased);
            // Restores the listening animation when trial audio for this entry's first song is
            // already playing, for example after a cell is refilled while scrolling.
            var audioSource = global::Services.Mp3Listen.GetAudioSource();
            if (audioSource != null && audioSource.isPlaying)
            {
                var listeningSong = audioSource.gameObject.GetComponent<ListeningSong>();
                if (listeningSong != null && listeningSong.state == ListeningSongState.Playing && listeningSong.songId == _songIds[0])
                {
                    PlayListenAnim("shiting_dh");
                }
                else
                {
                    RemoveListenAnim();
                }
            }
            else
            {
                RemoveListenAnim();
            }

            // The listening guide can appear only on the first cell of the All list.
            if (idx == 0 && listType == SongListType.All)
            {
                ShowListenGuide();
            }
        }

        private void SetSongName(SongLibEntity libSong, int idx)
        {
            // The display name goes through the config lookup; both texts are cut short with an
            // ellipsis if too long.
            var name = global::Services.Config.GetSongName(libSong.name.value);
            TextUtils.SetTextWithEllipsis(songNameText, name);
            TextUtils.SetTextWithEllipsis(authorNameText, libSong.author.value);
        }

        /// <summary>
        /// Reformats the unlock hint after a language change. It indexes the snapshot at _songIndex
        /// - 1, so it treats the entry's own index as a 1-based position, and it returns when that
        /// index is zero or less or falls outside the list.
        /// </summary>
        public void LocalizeCallback()
        {
            if (_songIndex <= 0 || listType == SongListType.None || (int)listType - 1 >= _songList.Length || _songIndex - 1 >= _songList[(int)listType - 1].Count)
                return;
            var si = _songList[(int)listType - 1][_songIndex - 1].songListItem;
            var tip = LocalizationManager.GetTranslation("UnlockSong2");
            tip = string.Format(tip, si.unlockStars - _contexts.userState.totalStars.value);
            unlockText.text = tip;
        }

        private void ShowListenGuide()
        {
            // Shows the guide when any song has been played and trial listening is still unused;
            // OnListen sets that flag, so after one trial listen the guide no longer appears.
            var hasHp = false;
            var allSongs = _contexts.songRecord.GetGroup(SongRecordMatcher.SongRecord).GetEntities();
            if (allSongs != null)
            {
                if (allSongs.Any(entity => entity.songRecord.hasPlayed)) hasHp = true;
            }
           
            var trialListen = _contexts.userState.trialListen.value;
            if (hasHp && !trialListen)
            {
                listenPanel.gameObject.SetActive(true);
            
                // Reuses the animation object if an earlier call created it; otherwise it loads
                // the prefab from Resources and names it, so Find matches it next time.
                var spineObj = listenPanel.transform.Find("shiting_tishi_dh");
                if (spineObj == null)
                {
                    var spineGo = Instantiate(Resources.Load<GameObject>($"Prefabs/Spine/shiting_tishi_dh"), listenPanel.transform, true);
                    spineGo.SetActive(true);
                    spineGo.name = "shiting_tishi_dh";
                    spineGo.transform.localPosition = new Vector3(-275, 0, 0);
                    spineGo.transform.localScale = new Vector3(1, 1, 1);
                    // Resetting the pose and clearing the tracks restarts the looping animation
                    // from its first frame.
                    spineGo.GetComponent<SkeletonGraphic>().Skeleton.SetToSetupPose();
                    spineGo.GetComponent<SkeletonGraphic>().AnimationState.ClearTracks();
                    spineGo.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, "ts_dh", true);
                }
                else
                {
                    var spineGo = spineObj.gameObject;
                    spineGo.GetComponent<SkeletonGraphic>().Skeleton.SetToSetupPose();
                    spineGo.GetComponent<SkeletonGraphic>().AnimationState.ClearTracks();
                    spineGo.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, "ts_dh", true);
                }
            }
            else
            {
                listenPanel.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The false branch restores the parts the true branch hid that UpdateCellIndex does not
        /// set again itself; the listen panel is hidden either way, and ShowListenGuide may show it
        /// again.
        /// </summary>
        private void ShowEmptyCell(bool isEmpty)
        {
            if (isEmpty)
            {
                songTypeImg.overrideSprite = songTypeSprite[3];
                songImage.gameObject.SetActive(false);
                songNameText.text = "";
                authorNameText.text = "";
                starLayout.SetActive(false);
                lockLayout.SetActive(false);
                levelLayout.SetActive(false);
                playBtn.gameObject.SetActive(false);
                buyBtn.gameObject.SetActive(false);
                favoriteBtn.gameObject.SetActive(false);
                dislikeBtn.gameObject.SetActive(false);
                foreach (var img in levelImgs)
                {
                    img.gameObject.SetActive(false);
                }

                rankBtn.gameObject.SetActive(false);
                emptyText.gameObject.SetActive(true);
                listenPanel.gameObject.SetActive(false);
            }
            else
            {
                songImage.gameObject.SetActive(true);
                rankBtn.gameObject.SetActive(true);
                emptyText.gameObject.SetActive(false);
                listenPanel.gameObject.SetActive(false);
                starLayout.SetActive(true);
            }
        }

        private void SetSongImage(SongLibEntity e)
        {
            // Unity cannot start a coroutine on an inactive object, so the check comes first.
            if (!isActiveAndEnabled || string.IsNullOrEmpty(e.picture.value)) return;
            StartCoroutine(ShowSongImage(e));
        }

        IEnumerator ShowSongImage(SongLibEntity e)
        {
            // Short delay before requesting the picture; StopAllCoroutines in OnDisable cancels
            // requests still waiting.
            yield return new WaitForSeconds(0.1f);
            var option = new DisplayOption.Builder();
            // The same bundled texture is shown while the picture loads and when loading fails.
            option.loadingImagePath = "Textures/shouye_lb_mr_fm";
            option.loadErrorImagePath = "Textures/shouye_lb_mr_fm";
            ImageLoader.GetInstance().Display(songImage, e.picture.value, option.Build());
        }

        /// <summary>
        /// Lights the first N of the five stars, where N is a record's star count. Each song with a
        /// record rewrites all five stars, so the last such song in the entry decides; records of 2
        /// and then 3 stars leave three lit.
        /// </summary>
        private void RefreshStars(int raw)
        {
            foreach (var star in _starsImgs)
            {
                star.overrideSprite = starDarkSprite;
                star.gameObject.SetActive(false);
            }

            // The five stars sit at x = -65, -30, 5, 40 and 75.
            var pos = new Vector2(-65, 0);
            var posDelta = new Vector2(35, 0);
            for (var i = 0; i < 5; i++)
            {
                _starsImgs[i].transform.localPosition = pos;
                pos += posDelta;
                _starsImgs[i].gameObject.SetActive(true);
            }

            var si = _songList[(int)listType - 1][_cellIndex].songListItem;
            for (var j = 0; j < si.songs.Length; j++)
            {
                var songId = si.songs[j];
                var songRecord = _contexts.songRecord.GetEntityWithSongRecord(songId.ToString());
                if (songRecord != null)
                {
                    for (var k = 0; k < 5; k++)
                    {
                        if (k < songRecord.songRecord.stars)
                        {
                            _starsImgs[k].overrideSprite = starLightSprite;
                        }
                        else
                        {
                            _starsImgs[k].overrideSprite = starDarkSprite;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows one icon per song found in the library, filling slots from the end: with two
        /// songs, song 0 goes to slot 1 and song 1 to slot 0. Entries that are neither unlocked nor
        /// purchased use the grey icons.
        /// </summary>
        private void RefreshLevel(bool isUnlock, bool isPurchased)
        {
            var si = _songList[(int)listType - 1][_cellIndex].songListItem;

            for (var i = 0; i < 3; i++) levelImgs[i].gameObject.SetActive(false);

            for (var i = 0; i < 3; i++)
            {
                if (i < si.songs.Length)
                {
                    var songId = si.songs[i].ToString();
                    var songLib = _contexts.songLib.GetEntityWithSongId(songId);
                    if (songLib != null)
                    {
                        var idx = si.songs.Length - i - 1;
                        levelImgs[idx].gameObject.SetActive(true);
                        if (isUnlock || isPurchased)
                        {
                            levelImgs[idx].overrideSprite = songLevelSprite[songLib.level.value - 1];
                        }
                        else
                        {
                            levelImgs[idx].overrideSprite = songLevelGreySprite[songLib.level.value - 1];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Passes the entry index and first song id on a new UI entity, then opens the rank panel.
        /// </summary>
        public void OnRank()
        {
            _contexts.ui.CreateEntity().AddSongRankSong(_songIndex, _songIds[0]);
            _contexts.ui.Popup("Ui/SongRankUI/SongRankPanel");
        }

        /// <summary>
        /// Marks trial listening as used before anything else, so the guide stays hidden even when
        /// the cell is empty and no audio starts.
        /// </summary>
        public void OnListen()
        {
            if (!_contexts.userState.trialListen.value)
            {
                _contexts.userState.ReplaceTrialListen(true);
            }

            if (listenPanel.gameObject.activeSelf) listenPanel.gameObject.SetActive(false);
            if (_songList[(int)listType - 1].Count == 0 || _cellIndex == -1 || _cellIndex >= _songList[(int)listType - 1].Count) return;
            global::Services.Mp3Listen.PlayTrailMp3(_songIds[0]);
        }

        /// <summary>
        /// A tap on the whole cell does what the visible button would do; when neither button is
        /// shown, the cell is treated as locked.
        /// </summary>
        public void OnCell()
        {
            if (playBtn.isActiveAndEnabled) OnPlay();
            else if (buyBtn.isActiveAndEnabled) OnBuy();
            else OnLock();
        }

        public void OnPlay()
        {
            SoundPlayer.Instance.ButtonClick();
            // PlaySong is called on a component of this object or an ancestor through
            // SendMessageUpwards, with the entry index as argument.
            SendMessageUpwards("PlaySong", _songIndex);
        }

        /// <summary>
        /// Looks the entry up by its own index; with fewer coins than the price it opens the coin
        /// panel, otherwise the buy panel with both index and id.
        /// </summary>
        public void OnBuy()
        {
            var si = _contexts.songList.GetEntityWithSongListItem(_songIndex);
            if (si != null)
            {
                var price = si.songListItem.price;
                if (_contexts.userState.coin.value < price)
                {
                    var e = _contexts.ui.CreateEntity();
                    e.AddUiParameter(new Dictionary<string, object>
                    {
                        { "songId", _songIds[0] }
                    });
                    _contexts.ui.Popup("Ui/Misc/CoinSongPanel", e);
                }
                else
                {
                    var e = _contexts.ui.CreateEntity();
                    e.AddUiParameter(new Dictionary<string, object>
                    {
                        { "songIdx", _songIndex },
                        { "songId", _songIds[0] }
                    });
                    _contexts.ui.Popup("Ui/Misc/BuySongPanel", e);
                }
            }
        }

        /// <summary>
        /// The toast shows the star count needed to unlock a free song; an empty cell returns
        /// without it.
        /// </summary>
        public void OnLock()
        {
            var tip = LocalizationManager.GetTranslation("UnlockTheSong");
            if (_cellIndex < 0 || _cellIndex >= _songList[(int)listType - 1].Count) return;
            var si = _songList[(int)listType - 1][_cellIndex].songListItem;
            tip = string.Format(tip, si.unlockStars);
            _contexts.ui.Toast(tip);
        }

        public void OnFavorite()
        {
            SoundPlayer.Instance.Favorite();
            // Records the request on a new entity with the entry index, first song id and the
            // flag; OnDislike sends the same request with false.
            _contexts.songRecord.CreateEntity().AddDoFavorite(_songIndex, _songIds[0], true);
        }

        public void OnDislike()
        {
            SoundPlayer.Instance.Dislike();
            _contexts.songRecord.CreateEntity().AddDoFavorite(_songIndex, _songIds[0], false);
        }

        /// <summary>
        /// Ignores records for songs outside this entry. For a match, it redraws, sets the entry's
        /// collection flag from isFavorited and asks an ancestor to refresh the collection list.
        /// </summary>
        public void OnAnySongRecord(SongRecordEntity entity, string songId, int score, int stars, bool isFavorited, bool isPurchased, bool hasPlayed, bool hasHpShowed)
        {
            if (!isActiveAndEnabled) return;
            var exist = false;
            foreach (var sid in _songIds)
            {
                if (songId == sid)
                {
                    exist = true;
                    break;
                }
            }

            if (!exist) return;
            UpdateCell();
            _contexts.songList.GetEntityWithSongListItem(_songIndex).isSongListTypeCollection = isFavorited;
            SendMessageUpwards("RefreshSongList", SongListType.Collection);
        }

        /// <summary>
        /// Greys the picture, flag and flag text, then loops the named animation over the picture
        /// if the picture is visible.
        /// </summary>
        private void PlayListenAnim(string v)
        {
            if (!isActiveAndEnabled) return;
            songImage.color = _deepGrey;
            songFlagImage.color = _deepGrey;
            songFlagText.color = _deepGrey;
            if (songImage.gameObject.activeSelf)
            {
                listenEffect.SetActive(true);
                listenEffect.GetComponent<SkeletonGraphic>().Skeleton.SetToSetupPose();
                listenEffect.GetComponent<SkeletonGraphic>().AnimationState.ClearTracks();
                listenEffect.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, v, true);
            }
        }

        /// <summary>
        /// Restores colours from the lock state, so a free entry still short of stars keeps a grey
        /// picture. Returns early for empty or out-of-range cells.
        /// </summary>
        private void RemoveListenAnim()
        {
            if (!isActiveAndEnabled) return;
            if (_cellIndex < 0 || listType == SongListType.None || (int)listType - 1 >= _songList.Length || _cellIndex >= _songList[(int)listType - 1].Count) return;
            var si = _songList[(int)listType - 1][_cellIndex].songListItem;
            var libSong = _contexts.songLib.GetEntityWithSongId(si.songs[0].ToString());
            if (libSong == null) return;
            if (si.price == 0 && _contexts.userState.totalStars.value < si.unlockStars)
            {
                songImage.color = _deepGrey;
            }
            else
            {
                songImage.color = Color.white;
                songFlagImage.color = Color.white;
                songFlagText.color = Color.white;
            }

            if (songImage.gameObject.activeSelf)
            {
                listenEffect.SetActive(false);
            }
        }

        /// <summary>
        /// Plays the loading animation when the loading song belongs to this entry; a load of any
        /// other song clears this cell's effect, so only the matching cell animates.
        /// </summary>
        private void OnMp3ListenLoad(string songId)
        {
            if (!isActiveAndEnabled) return;
            var exist = false;
            foreach (var sid in _songIds)
            {
                if (sid == songId)
                {
                    exist = true;
                    break;
                }
            }

            if (exist)
            {
                PlayListenAnim("shiting_jiazai");
            }
            else
            {
                RemoveListenAnim();
            }
        }

        /// <summary>
        /// Same matching as OnMp3ListenLoad, but with the playing animation.
        /// </summary>
        private void OnMp3ListenPlay(string songId)
        {
            if (!isActiveAndEnabled) return;
            var exist = false;
            foreach (var sid in _songIds)
            {
                if (sid == songId)
                {
                    exist = true;
                    break;
                }
            }

            if (exist)
            {
                PlayListenAnim("shiting_dh");
            }
            else
            {
                RemoveListenAnim();
            }
        }

        private void OnMp3ListenStop(string songId)
        {
            RemoveListenAnim();
        }

        /// <summary>
        /// Requires a SpriteMask component on the play button.
        /// </summary>
        private void OnButtonShinyMask(bool enable)
        {
            playBtn.GetComponent<SpriteMask>().enabled = enable;
        }

        /// <summary>
        /// Rereads the Collection group, since favorites can change while the cell is disabled,
        /// then clears any stale listening effect.
        /// </summary>
        private void OnEnable()
        {
            if (listType == SongListType.Collection)
            {
                var songListGroup = Contexts.sharedInstance.songList.GetGroup(SongListMatcher.SongListTypeCollection);
                _songList[(int)listType - 1] = songListGroup.GetEntities().ToList();
            }

            RemoveListenAnim();
        }

        /// <summary>
        /// Stops delayed picture loads and removes the ImageUrl component from the picture object.
        /// </summary>
        private void OnDisable()
        {
            StopAllCoroutines();
            var imageUrl = songImage.gameObject.GetComponent<ImageUrl>();
            if (imageUrl != null)
            {
                Destroy(imageUrl);
            }
        }

        /// <summary>
        /// Only cells of the requested type redraw; the others just hide their highlight.
        /// </summary>
        public void OnSwitchSongType(SongListType type)
        {
            if (listType != type)
            {
                shinyEffect[0].gameObject.SetActive(false);
                shinyEffect[1].gameObject.SetActive(false);
            }
            else
            {
                UpdateCellIndex(_cellIndex);
            }
        }

        /// <summary>
        /// Rebuilds both snapshots without redrawing; the next UpdateCellIndex uses the new lists.
        /// </summary>
        public void OnAnyMainSongListUpdate(UiEntity entity)
        {
            if (_contexts == null || listType == SongListType.None) return;
            _songList[0] = _contexts.songList.GetGroup(SongListMatcher.SongListTypeAll).GetEntities().ToList();
            _songList[1] = _contexts.songList.GetGroup(SongListMatcher.SongListTypeCollection).GetEntities().ToList();
        }

        /// <summary>
        /// Only the names are translated again here; LocalizeCallback handles the unlock hint.
        /// </summary>
        public void OnAnyCurrentLang(UiEntity entity, string lang)
        {
            if (!isActiveAndEnabled) return;
            if (_cellIndex < 0 || listType == SongListType.None || (int)listType - 1 >= _songList.Length || _cellIndex >= _songList[(int)listType - 1].Count) return;
            var si = _songList[(int)listType - 1][_cellIndex].songListItem;
            var libSong = _contexts.songLib.GetEntityWithSongId(si.songs[0].ToString());
            if (libSong == null) return;
            SetSongName(libSong, _cellIndex);
        }
    }
}
