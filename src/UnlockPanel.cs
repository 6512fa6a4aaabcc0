/*
 * Shows up to three just-unlocked songs, with a star counter animation and favourite, play and
 * trial-listen buttons on each song. RefreshView reads ui.newSongs, lays out one cell per song,
 * fills each cell through RefreshContant and then clears newSongs. StarAnim counts the gained
 * stars up and then starts DoCellAnim, which reveals one hidden cell per call; each
 * DoAfterCellAnim call plays the current cell's effect and reveals the next. Trial listening plays
 * a cached MP3 or downloads it, and the download result comes back to OnUnlockDownloadMp3 through
 * UnlockDownloadMp3Signal.
 */
using deVoid.Utils;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections.Generic;
using static Services;
using System;
using UnityEngine.Networking;
using System.Collections;
using I2.Loc;
using Entitas;
using Sources.Mono.Utils;
using Sources.Mono.Views.Ui.MainUI;

/// <summary>
/// Carries a finished download's status code, success flag and source URL from HandleMp3Download to
/// every subscribed panel.
/// </summary>
public class UnlockDownloadMp3Signal : ASignal<int, bool, string> { }

public class UnlockSongsPanel : UnityGameView, IEventListener
{
    [SerializeField] public Text totalStarsText;
    [SerializeField] public GameObject cellModel;
    [SerializeField] public GameObject starAnim;
    [SerializeField] public Sprite[] songLevelGreySprite;
    [SerializeField] public Button closeBtn;
    [SerializeField] public Text closeText;
    private UiEntity _uiEntity;
    /** <summary>停止聆听的索引</summary> */
    private int _cellIndex;
    /** <summary>暂存聆听闪烁的按钮</summary> */
    private List<GameObject> cellList = new List<GameObject>();
    /// <summary>
    /// PlayListenAnim gives the listening animation this name under a cell's SongImg, so it can
    /// reuse the object and RemoveCellListenAnim can find it.
    /// </summary>
    private string listenAnimName = "listenAnimName";
    /// <summary>
    /// Song id of the last clicked listen button; OnUnlockDownloadMp3 compares that song's trial
    /// URL with each finished download.
    /// </summary>
    private string _songId;

    /// <summary>
    /// Star totals copied from ui.newSongs before it is cleared; StarAnim animates one star per
    /// unit of their difference.
    /// </summary>
    int _oriStarCount;

    int _nowStarCount;

    private System.WeakReference<GameObject> _ref;

    void Start()
    {
        _ref = new System.WeakReference<GameObject>(gameObject);
    }
    
    /// <summary>
    /// Download results only reach this panel after this subscription, which OnDestroy removes.
    /// </summary>
    public void RegisterListeners(Contexts contexts, IEntity entity)
    {
        _contexts = contexts;
        Signals.Get<UnlockDownloadMp3Signal>().AddListener(OnUnlockDownloadMp3);
    }

    public override void RefreshView(Contexts contexts, IEntity entity)
    {
        // Paired with the Dispatch(true) in OnClose.
        Signals.Get<ButtonShinyMaskSignal>().Dispatch(false);
        _uiEntity = (UiEntity)entity;
        // The close button stays inert until ShowBtn runs at the end of the cell reveal chain.
        closeBtn.enabled = false;
        var newSongs = contexts.ui.newSongs;
        var oriStarCount = newSongs.oriStarCount;
        var nowStarCount = newSongs.nowStarCount;
        // At most three songs are shown; further unlocked songs are skipped.
        var showSongsCount = Math.Min(newSongs.songIndexs.Count, 3);
        totalStarsText.text = oriStarCount.ToString();
        _oriStarCount = oriStarCount;
        _nowStarCount = nowStarCount;
        
        
        // The template itself serves as the first cell, so cellList holds it even when no song is
        // listed. Clones are parented to the panel, and every cell starts hidden for DoCellAnim to
        // reveal.
        cellList.Add(cellModel);
        cellModel.gameObject.SetActive(false);
        for (int i = 1; i < showSongsCount; i++)
        {
            var cell = GameObject.Instantiate(cellModel, transform);
            cell.gameObject.SetActive(false);
            cellList.Add(cell);
        }

        // Cells are spread vertically around the template's position. Two cells sit at +115 and
        // -115. With three, the first sits at +230, the last at -230, and the middle keeps the
        // base position; a single cell stays put.
        var bp = cellList[0].transform.localPosition;
        if (showSongsCount == 2)
        {
            cellList[0].transform.localPosition = bp + new Vector3(0, 115, 0);
            cellList[1].transform.localPosition = bp - new Vector3(0, 115, 0);
        }
        else if (showSongsCount == 3)
        {
            cellList[0].transform.localPosition = bp + new Vector3(0, 230, 0);
            cellList[2].transform.localPosition = bp - new Vector3(0, 230, 0);
        }
        
        for (int i = 0; i < showSongsCount; i++)
        {
            // songIndexs holds song list indices, and each cell shows the first song id of its
            // list. A missing list entity leaves its cell empty but still in cellList.
            var songIndex = newSongs.songIndexs[i];
            var songListEntity = _contexts.songList.GetEntityWithSongListItem(songIndex);
            if (songListEntity != null)
            {
                RefreshContant(i,cellList[i],songListEntity.songListItem.songs[0].ToString());
            }
        }
        
        // newSongs is reset once its counts are copied to fields and its songs are placed in
        // cells.
        contexts.ui.ReplaceNewSongs(new List<int>(), 0, 0);
    }

    /// <summary>
    /// Fills one cell's cover, texts, level icons and button listeners. If the song id is not in
    /// the song library, the cell is left untouched and its buttons get no listeners.
    /// </summary>
    private void RefreshContant(int cellIndex, GameObject cell, string songId)
    {
        SongLibEntity libSong = _contexts.songLib.GetEntityWithSongId(songId);
        if (libSong == null) return;

        RawImage songImg = cell.transform.Find("SongImg").GetComponent<RawImage>();
        UnityImageLoader.DisplayOption.Builder option = new UnityImageLoader.DisplayOption.Builder();
        option.loadingImagePath = "Textures/shouye_lb_mr_fm";
        option.loadErrorImagePath = "Textures/shouye_lb_mr_fm";
        UnityImageLoader.ImageLoader.GetInstance().Display(songImg, libSong.picture.value, option.Build());

        Text songName = cell.transform.Find("SongName").GetComponent<Text>();
        Text authorName = cell.transform.Find("AuthorName").GetComponent<Text>();

        var nameText = Config.GetSongName(libSong.name.value);
        TextUtils.SetTextWithEllipsis(songName, nameText);
        TextUtils.SetTextWithEllipsis(authorName, libSong.author.value);

        // Searches every song list for the one containing songId. That list's song count becomes
        // the level shown, and its index becomes the songIndex used by the favourite and play
        // buttons. If no list matches, level stays 1 and songIndex stays 0.
        IGroup<SongListEntity> songListGroup = _contexts.songList.GetGroup(SongListMatcher.SongListItem);
        int songIndex = 0;
        int level = 1;
        foreach (var songListEntity in songListGroup)
        {
            var levelCount = 0;
            foreach (var id in songListEntity.songListItem.songs)
            {
                if (id.ToString().Equals(songId))
                {
                    levelCount = songListEntity.songListItem.songs.Length;
                    songIndex = songListEntity.songListItem.index;
                    break;
                }
            }

            if (levelCount > 0)
            {
                level = levelCount;
                break;
            }
        }

        var imageList = new List<Image>();
        for (int i = 0; i < 3; i++)
        {
            Image levelImage =
                cell.transform.Find(string.Format("LevelLayout/Image{0}", i + 1)).GetComponent<Image>();
            levelImage.gameObject.SetActive(false);
            imageList.Add(levelImage);
        }

        // Turns on the first level images, counting down from index level - 1, so level 2 shows
        // Image2 and Image1 and leaves Image3 hidden. All of them use the grey sprite for the
        // song's own level, whose values start at 1.
        for (int i = 0; i < 3; i++)
        {
            if (i < level)
            {
                var index = level - i - 1;
                imageList[index].gameObject.SetActive(true);
                imageList[index].overrideSprite = songLevelGreySprite[libSong.level.value - 1];
            }
        }

        Button favoriteBtn = cell.transform.Find("FavoriteBtn").GetComponent<Button>();
        Button dislikeBtn = cell.transform.Find("DislikeBtn").GetComponent<Button>();
        // Favouriting flags the song list as a collection, records the change as a DoFavorite
        // entity in the songRecord context and swaps the visible button; dislike below does the
        // reverse.
        favoriteBtn.onClick.AddListener(() =>
        {
            SoundPlayer.Instance.Favorite();
            _contexts.songList.GetEntityWithSongListItem(songIndex).isSongListTypeCollection = true;
            
            var e = _contexts.songRecord.CreateEntity();
            e.AddDoFavorite(songIndex,songId,true);
            
            favoriteBtn.gameObject.SetActive(false);
            dislikeBtn.gameObject.SetActive(true);
        });
        dislikeBtn.onClick.AddListener(() =>
        {
            SoundPlayer.Instance.Dislike();
            _contexts.songList.GetEntityWithSongListItem(songIndex).isSongListTypeCollection = false;
            var e = _contexts.songRecord.CreateEntity();
            e.AddDoFavorite(songIndex,songId,false);
            
            favoriteBtn.gameObject.SetActive(true);
            dislikeBtn.gameObject.SetActive(false);
        });

        Button playBtn = cell.transform.Find("PlayBtn").GetComponent<Button>();
        playBtn.onClick.AddListener(() =>
        {
            // Play is refused only when the user is not VIP, the free-energy window has passed and
            // energy is zero or less. With a stamp of 9000, a window of 3600 and now at 10000, the
            // gap of 1000 is below 3600, so play proceeds even with no energy.
            long now = TimeUtils.UtcNow();
            var isVipFreeTime = now - _contexts.userState.userVipFreeEnergyTime.value < _contexts.config.vipFreeEnergyTime.value;
            
            if (!_contexts.billing.isVip && !isVipFreeTime && _contexts.userState.energy.value <= 0)
            {
                // The energy popup gets the song id as its UI parameter, which InitializeView puts
                // into its show-view event.
                var energyPanel = _contexts.ui.CreateEntity();
                var dic = new Dictionary<string, object>() { { "song_id", songId }}; 
                energyPanel.AddUiParameter(dic);
                _contexts.ui.Popup("Ui/Misc/EnergyPanel", energyPanel);
                return;
            }
            _uiEntity.isDestroyed = true;
            // PlaySong is sent to this GameObject and its ancestors with the song list index,
            // after the panel has been flagged for destruction.
            transform.SendMessageUpwards("PlaySong", songIndex);
            AnalyticsContextExtensions.LogEvent(_contexts.analytics, "DormezoClickUnlockSongPlay", new Dictionary<string, object>
                {
                    { "song_id", songId }
                });
        });

        Button listenBtn = cell.transform.Find("SongImg/Button").GetComponent<Button>();
        listenBtn.onClick.AddListener(() =>
        {
            // The cell and song are recorded before OnListen, because the animation helpers and
            // the download callback read these fields.
            _cellIndex = cellIndex;
            _songId = songId;
            OnListen(libSong);
        });
    }
    
    /// <summary>
    /// Does nothing without an AudioSource on the panel. Any playing preview is stopped and every
    /// cell's animation is removed first. ListeningSong remembers the song now playing, so clicking
    /// that song again clears it and leaves playback stopped. Otherwise a downloaded file is played
    /// directly, or, if a trial URL exists, the loading animation starts and a download begins.
    /// </summary>
    private void OnListen(SongLibEntity libSong)
    {
        string mp3Path = libSong.trialUrl.value;
        string mp3ToDestFilePath = Storage.TrailMp3DownloadPath(mp3Path);

        AudioSource audioSource = transform.GetComponent<AudioSource>();
        
        if (audioSource != null)
        {
            audioSource.Stop();
            RemoveListenAnim();
            ListeningSong source = audioSource.GetComponent<ListeningSong>();
            if (source == null)
            {
                source = audioSource.gameObject.AddComponent<ListeningSong>();
            }

            if (source.songId == libSong.songId.value)
            {
                source.songId = null;
                return;
            }

            if (Storage.DownloadFileExists(mp3ToDestFilePath))
            {
                StartCoroutine(LoadLocalMp3(libSong.songId.value, mp3ToDestFilePath));
            }
            else
            {
                if (!string.IsNullOrEmpty(mp3Path))
                {
                    PlayListenAnim("shiting_jiazai");
                    Services.Network.Download(mp3Path, mp3ToDestFilePath, HandleMp3Download);
                }
            }
        }
    }

    private void PlayListenAnim(string name)
    {
        // Acts on the cell of the last listen click. It greys the cover and attaches one named
        // Spine object under it, reusing it if present and loading it from Resources otherwise,
        // then loops the given animation from its setup pose.
        RawImage songImg = cellList[_cellIndex].transform.Find("SongImg").GetComponent<RawImage>();
        songImg.color = Color.gray;
        var listenAnimTrans = songImg.transform.Find(listenAnimName);
        GameObject listenAnim;
        if (listenAnimTrans == null)
        {
            listenAnim = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/Spine/shiting_dh_01"));
        }
        else
        {
            listenAnim = listenAnimTrans.gameObject;
        }

        listenAnim.transform.SetParent(songImg.transform);
        listenAnim.name = listenAnimName;
        listenAnim.transform.localScale = new Vector3(1, 1, 1);
        listenAnim.transform.localPosition = new Vector2(0, 0);
        listenAnim.GetComponent<Spine.Unity.SkeletonGraphic>().Skeleton.SetToSetupPose();
        listenAnim.GetComponent<Spine.Unity.SkeletonGraphic>().AnimationState.ClearTracks();
        listenAnim.GetComponent<Spine.Unity.SkeletonGraphic>().AnimationState.SetAnimation(0, name, true);
    }
    
    /// <summary>
    /// -1 stands for the cell of the last listen click. This restores the cover's white tint and
    /// destroys the listening animation; a missing cell or SongImg child ends the call early.
    /// </summary>
    private void RemoveCellListenAnim(int cellIndex = -1)
    {
        if (cellIndex == -1) cellIndex = _cellIndex;
        GameObject cell = cellList[cellIndex];
        if (cell == null) return;
        var songImgTrans = cell.transform.Find("SongImg");
        if (songImgTrans == null) return;
        RawImage songImg = songImgTrans.GetComponent<RawImage>();
        songImg.color = Color.white;
        var listenAnimTrans = songImg.transform.Find(listenAnimName);
        if (listenAnimTrans != null)
        {
            GameObject.Destroy(listenAnimTrans.gameObject);
        }
    }
    
    /// <summary>
    /// Loads the downloaded MP3 from disk as an AudioClip. Playback starts only if the panel still
    /// has a parent and an AudioSource, and it begins at 0.15 seconds. ListeningSong records the
    /// song id and clip length so that a second click on the same song stops it, and the loading
    /// animation gives way to the play animation.
    /// </summary>
    private IEnumerator LoadLocalMp3(string songId, string path)
    {
        string mp3Url = "file://" + path;
        using (UnityWebRequest www = UnityWebRequestMultimedia.GetAudioClip(mp3Url, AudioType.MPEG))
        {
            yield return www.SendWebRequest();
 
            if (www.isNetworkError)
            {
                _contexts.debug.Log(www.error);
            }
            else
            {
                AudioSource audio = transform.GetComponent<AudioSource>();
                if (transform.transform.parent != null && audio != null)
                {
                    audio.clip = DownloadHandlerAudioClip.GetContent(www);
                    audio.time = 0.15f;
                    var source = audio.gameObject.GetComponent<ListeningSong>();
                    if (source == null)
                    {
                        source = audio.gameObject.AddComponent<ListeningSong>();
                    }
                    source.songId = songId;
                    source.songTime = audio.clip.length;
                    audio.Play();
                    PlayListenAnim("shiting_dh");
                }
            }
        }
    }

    public void RemoveListenAnim()
    {
        for (int i = 0; i < cellList.Count; i ++)
        {
            RemoveCellListenAnim(i);
        }
    }

    /// <summary>
    /// Forwards the download callback as a signal; each subscribed panel filters the result by URL.
    /// </summary>
    void HandleMp3Download(byte[] response, int code, bool success, String url)
    {
        Signals.Get<UnlockDownloadMp3Signal>().Dispatch(code, success, url);
    }

    /// <summary>
    /// Flags the panel for destruction, restores the shine mask turned off in RefreshView and
    /// creates a UITrigger entity.
    /// </summary>
    public void OnClose()
    {
        SoundPlayer.Instance.ButtonClick();
        _uiEntity.isDestroyed = true;
        Signals.Get<ButtonShinyMaskSignal>().Dispatch(true);
        _contexts.ui.CreateEntity().isUITrigger = true;
    }

    /// <summary>
    /// Adds one star every 0.5 seconds, using a clone of the hidden template for each gained star,
    /// then starts the cell reveal. With 10 original and 13 current stars, clones appear at 0, 0.5
    /// and 1.0 seconds, the text reads 11, 12 and 13, and DoCellAnim runs at 1.5 seconds. Each step
    /// parses the text back as an integer.
    /// </summary>
    public void StarAnim()
    {
        starAnim.SetActive(false);
        
        var duration = 0.5f;
        for (var i = 0; i < _nowStarCount - _oriStarCount; ++i)
        {
            var star = GameObject.Instantiate(starAnim, starAnim.transform.parent);
            star.SetActive(false);
            DOTween.Sequence().AppendInterval(duration * i)
                .OnComplete(() =>
                {
                    star.SetActive(true);
                    totalStarsText.text = (Convert.ToInt32(totalStarsText.text) + 1).ToString();
                    var seq = DOTween.Sequence();
                    // 放大+缩小
                    var scale1 = totalStarsText.transform.DOScale(new Vector3(1.3f, 1.3f, 1f), 0.2f)
                        .SetEase(Ease.InCirc).SetLoops(0);
                    var scale2 = totalStarsText.transform.DOScale(new Vector3(1f, 1f, 1f), 0.1f)
                        .SetEase(Ease.OutCirc).SetLoops(0);

                    SoundPlayer.Instance.UnlockStar();
                    
                    seq.Append(scale1).Append(scale2);
                });
        }

        DOTween.Sequence().AppendInterval(duration * (_nowStarCount - _oriStarCount))
            .OnComplete(() =>
            {
                DoCellAnim();
            });
    }

    /// <summary>
    /// Reveals only the first hidden cell, plays its ScaleBig and ScaleSmall tweens and the unlock
    /// sound, then returns; once all cells are visible, a call does nothing.
    /// </summary>
    public void DoCellAnim()
    {
        foreach (var cell in cellList)
        {
            if (!cell.activeSelf)
            {
                cell.gameObject.SetActive(true);
                DOTweenAnimation anim = cell.GetComponent<DOTweenAnimation>();
                anim.DOPlayById("ScaleBig");
                anim.DOPlayById("ScaleSmall");
                SoundPlayer.Instance.UnlockSong();
                return;
            }
        }
    }

    /// <summary>
    /// Advances the reveal chain by one cell. The first visible cell still holding an lb_kg_dh_all
    /// child has that child shown and renamed Disappear, so the next call moves past it. If that
    /// cell is the last in cellList, the close button appears; with three cells, this happens on
    /// the third call. The device then vibrates and the next hidden cell is revealed.
    /// </summary>
    public void DoAfterCellAnim()
    {
        for (var i = 0; i < cellList.Count; ++i)
        {
            var cell = cellList[i];
            if (!cell.activeSelf) continue;
            var kgDh = cell.transform.Find("lb_kg_dh_all");
            if (kgDh != null)
            {
                kgDh.name = "Disappear";
                kgDh.gameObject.SetActive(true);
                if (i == cellList.Count - 1) ShowBtn();
                break;
            }
        }
        
        DeviceUtils.doVibrate(1);
        
        DoCellAnim();
    }

    /// <summary>
    /// Plays the close text's ShowBtn tween and re-enables the close button disabled in
    /// RefreshView.
    /// </summary>
    public void ShowBtn()
    {
        closeText.GetComponent<DOTweenAnimation>().DOPlayById("ShowBtn");
        closeBtn.enabled = true;
    }
    
    /// <summary>
    /// Removes the listener added in RegisterListeners.
    /// </summary>
    private void OnDestroy()
    {
        Signals.Get<UnlockDownloadMp3Signal>().RemoveListener(OnUnlockDownloadMp3);
    }
    
    /// <summary>
    /// Results for any URL other than the last listened song's trial URL are ignored. Success with
    /// status 200, 206 or 304 plays the file if the panel is active. Any other result deletes the
    /// file at the target path, clears the animations and schedules another attempt, so a failing
    /// URL is retried every 0.5 seconds.
    /// </summary>
    void OnUnlockDownloadMp3(int code, bool success, string url)
    {
        string mp3Path = _contexts.songLib.GetEntityWithSongId(_songId).trialUrl.value;
        String mp3ToDestFilePath = Storage.TrailMp3DownloadPath(mp3Path);

        if (mp3Path != url)
        {
            return;
        }

        if (success && (code == 200 || code == 206 || code == 304))
        {
            UnityEngine.Debug.Log("Services.Network.Download success " + mp3Path);
            if (isActiveAndEnabled) StartCoroutine(LoadLocalMp3(_songId, mp3ToDestFilePath));
        }
        else
        {
            UnityEngine.Debug.Log("Services.Network.Download error " + mp3Path);
            if (Storage.DownloadFileExists(mp3ToDestFilePath))
            {
                System.IO.File.Delete(mp3ToDestFilePath);
            }

            RemoveListenAnim();
            StartCoroutine(ContinueDownloadMp3(mp3Path, mp3ToDestFilePath));
        }
    }

    /// <summary>
    /// After 0.5 seconds, shows the loading animation on the current listen cell and downloads
    /// again with the same callback.
    /// </summary>
    private IEnumerator ContinueDownloadMp3(string downloadPath, string destFilePath)
    {
        yield return new WaitForSeconds(0.5F);
        PlayListenAnim("shiting_jiazai");
        Services.Network.Download(downloadPath, destFilePath, HandleMp3Download);
    }
}
