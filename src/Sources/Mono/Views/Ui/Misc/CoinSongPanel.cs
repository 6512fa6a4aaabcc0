/*
 * Shows a popup that previews one song (a YouTube preview video or an MP3 clip) with its price,
 * the player's coin count, a reward-ad button for coins and a weekly VIP purchase button.
 * RegisterListeners creates two listener entities, one for coin-ad-count changes and one for
 * download-status changes, and subscribes to ad reward and close signals. RefreshView then reads
 * the songId from the UI entity's parameter dictionary, fills the labels and starts playback. A
 * reward for this panel's placement runs ShowCoinAnim, which flies coins and tweens the coin label
 * before reporting the gain; _isReward keeps OnAdClose from restoring playback early. OnDestroy
 * removes the three signal listeners, destroys both listener entities and stops playback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using I2.Loc;
using DG.Tweening;
using Entitas;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Networking;
using Sources.Mono.Utils;
using Sources.Mono.Views.Ui.MainUI;
using Spine.Unity;
using deVoid.Utils;

namespace Sources.Mono.Views.Ui.Misc
{
    /// <summary>
    /// Implements IAnyCoinAdTimesListener and IAnyDownloadStatusListener so the ad button and the
    /// MP3 playback react to changes in the coin-ad count and in asset downloads.
    /// </summary>
    public class CoinSongPanel : BasePopupPanel, IEventListener, IAnyCoinAdTimesListener,IAnyDownloadStatusListener
    {
        public Text coinText;
        public RawImage coinImageCoin;
        
        /// <summary>
        /// Template cloned under coinImageCoin when a flying coin lands and the _coinEffectTime
        /// gate allows it; the clones are tracked in _coinEffectList.
        /// </summary>
        public GameObject coinImageEffect;
        
        /// <summary>
        /// Activated while a reward ad and its coin animation run; hidden again when the ad closes
        /// without a reward or when the coin counter tween completes.
        /// </summary>
        public Button touchButton;
        
        public Button adButton;
        /// <summary>
        /// Filled by RefreshCoinAd: the point badge is shown only while ad views remain, the coin
        /// text shows the next reward and the count text shows the remaining views.
        /// </summary>
        public Image coinAdPointImage;
        public Text coinAdCoinText;
        public Text coinAdCountText;   
        
        public Image adMvImage;
        
        public Button vipButton;
        public GameObject shiny;
        
        public RawImage songImage;
        public Text songNameText;
        public Text authorNameText;
        public Text priceText;
        public Text weeklyText;
        
        /// <summary>
        /// Light and grey pairs that RefreshCoinAd swaps onto adButton and adMvImage, depending on
        /// whether any ad views remain.
        /// </summary>
        public Sprite btnLightSprite;
        public Sprite btnGreySprite;
        public Sprite imgLightSprite;
        public Sprite imgGreySprite;
        
        /// <summary>
        /// Created in RegisterListeners and destroyed in OnDestroy; it only hosts the coin-ad-times
        /// listener, and _asEntity below hosts the download-status listener in the same way.
        /// </summary>
        UserStateEntity _usEntity;

        UiEntity _uiEntity;
        AssetEntity _asEntity;

        /// <summary>
        /// Gates the landing effect: a landing coin spawns an effect only while this is &lt;= 0,
        /// and then sets it to 0.2.
        /// </summary>
        private float _coinEffectTime;

        /// <summary>
        /// Landing effects in creation order; CoinParticelCallBack destroys them oldest first.
        /// </summary>
        private readonly List<GameObject> _coinEffectList = new List<GameObject>();
        
        /// <summary>
        /// ButtonShinyMaskSignal gets false here and true in OnDestroy. The VIP button canvas and
        /// the shiny Spine renderer are set 2 and 3 above this panel's canvas order so they draw
        /// over it.
        /// </summary>
        private void Start()
        {
            Signals.Get<ButtonShinyMaskSignal>().Dispatch(false);
            vipButton.GetComponent<Canvas>().sortingOrder = GetComponent<Canvas>().sortingOrder + 2;
            shiny.GetComponent<SkeletonAnimation>().GetComponent<Renderer>().sortingOrder = GetComponent<Canvas>().sortingOrder + 3;
            touchButton.gameObject.SetActive(false);
            Signals.Get<SkuDetailsSignal>().AddListener(OnSkuDetailsSignal);
        }
        
        private void OnSkuDetailsSignal(bool val)
        {
            RefreshSkuDetailsInfo();
        }

        /// <summary>
        /// Formats the localized VipWeek template with the weekly SKU price from the billing
        /// context, or "?" when no billing entity exists for that SKU. Here it runs only when
        /// SkuDetailsSignal fires.
        /// </summary>
        private void RefreshSkuDetailsInfo()
        {
            var billingWeekly = Contexts.sharedInstance.billing.GetEntityWithSku(BillingConsts.SkuVipWeekly);
            var weeklyStr = LocalizationManager.GetTranslation("VipWeek");
            weeklyStr = String.Format(weeklyStr, billingWeekly != null ? billingWeekly.price.Value : "?");
            weeklyText.text = weeklyStr;
        }

        /// <summary>
        /// Removes every run of non-digit characters, so "7 days" becomes "7" and a value with no
        /// digits becomes "".
        /// </summary>
        private string GetFreeTrailPeriodString(string value)
        {
            return Regex.Replace(value, "[^0-9]+", "");
        }

        /// <summary>
        /// Set by RefreshView and reused by OnAnyDownloadStatus to retry playback once a download
        /// finishes.
        /// </summary>
        private string _songId;
        /// <summary>
        /// Chooses between the YouTube preview calls and the AudioSource/spectrum path wherever
        /// playback is paused, resumed or stopped.
        /// </summary>
        private bool _isYoutube;
        /// <summary>
        /// Set when a reward arrives and cleared when the coin tween completes, so OnAdClose leaves
        /// the restoring of playback to that tween.
        /// </summary>
        private bool _isReward = false;
        /// <summary>
        /// Creates the listener entities and subscribes OnAdReward and OnAdClose. OnDestroy undoes
        /// each of these steps.
        /// </summary>
        public void RegisterListeners(Contexts contexts, IEntity entity)
        {
            _usEntity = contexts.userState.CreateEntity();
            _usEntity.AddAnyCoinAdTimesListener(this);
            Signals.Get<AdRewardSignal>().AddListener(OnAdReward);
            Signals.Get<AdCloseSignal>().AddListener(OnAdClose);
            _asEntity = contexts.asset.CreateEntity();
            _asEntity.AddAnyDownloadStatusListener(this);
        }

        /// <summary>
        /// Expects uiParameter to be a Dictionary&lt;string, object&gt; holding a string under
        /// "songId"; if the key is missing, the dictionary indexer throws KeyNotFoundException.
        /// </summary>
        public override void RefreshView(Contexts contexts, IEntity entity)
        {
            _uiEntity = (UiEntity) entity;
            _contexts = contexts;
            coinText.text = _contexts.userState.coin.value.ToString();
            RefreshCoinAd();
            var dic = (Dictionary<string, object>) _uiEntity.uiParameter.value;
            _songId = (string) dic["songId"];
            SongLibEntity songLibEntity = _contexts.songLib.GetEntityWithSongId(_songId);
            string songName = global::Services.Config.GetSongName(songLibEntity.name.value);
            songNameText.text = songName;
            authorNameText.text = songLibEntity.author.value;
            SetSongImage(songLibEntity, songImage);
            // The string id is parsed to an int because the song-list items store numeric ids; for
            // example, "1024" becomes 1024. A non-numeric id makes Convert.ToInt32 throw.
            int index = GetSongIndex(Convert.ToInt32(_songId));
            SongListEntity songListIndex = _contexts.songList.GetEntityWithSongListItem(index);
            priceText.text = songListIndex.songListItem.price.ToString();
            // A non-empty youtubeID selects the YouTube preview, loaded from position 0. Otherwise
            // PlayMp3 runs, and it may start a download before anything can play.
            _isYoutube = !string.IsNullOrEmpty(songLibEntity.youtubeID.value);
            if (_isYoutube)
            {
                YoutubePlayer.loadPreviewVideo(songLibEntity.youtubeID.value, 0);
            }
            else
            {
                PlayMp3(_songId);
            }
        }
        
        /// <summary>
        /// Walks the song-list group and returns the index of the first entry whose songs contain
        /// songId. If no entry contains it, the result is 0, so RefreshView reads the price of the
        /// entry with index 0.
        /// </summary>
        private int GetSongIndex(int songId)
        {
            int index = 0;
            foreach (SongListEntity entity in _contexts.songList.GetGroup(SongListMatcher.SongListItem))
            {
                if (entity.songListItem.songs.Contains(songId))
                {
                    index = entity.songListItem.index;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Does nothing when the panel is inactive or disabled. Otherwise it hands the picture path
        /// to the image loader, with one texture path used as both the loading and the error image.
        /// </summary>
        void SetSongImage(SongLibEntity e,RawImage img)
        {
            if (!isActiveAndEnabled)
            {
                return;
            }
            UnityImageLoader.DisplayOption.Builder builder = new UnityImageLoader.DisplayOption.Builder
            {
                loadingImagePath = "Textures/shouye_lb_mr_fm",
                loadErrorImagePath = "Textures/shouye_lb_mr_fm"
            };
            UnityImageLoader.ImageLoader.GetInstance()
                .Display(img, e.picture.value, builder.Build());
        }
        
        /// <summary>
        /// Ignored when no ad views remain. While the rewarded ad plays, it hides the spectrum,
        /// shows touchButton and hides the YouTube preview. The placement id must match the string
        /// that OnAdReward checks.
        /// </summary>
        public void OnAd()
        {
            if (_contexts.userState.coinAdTimes.value <= 0) {return;}
            SoundPlayer.Instance.ButtonClick();
            AdPlayer.ShowRewardAd("CoinSongPanelRewardAd");
            spectrum.Hide();
            touchButton.gameObject.SetActive(true);
            if (_isYoutube)
            {
                YoutubePlayer.setPreviewVisible(false);
            }
        }

        /// <summary>
        /// Reacts only to this panel's placement. The reward is picked by the number of ads already
        /// watched: with coinAdMaxTimes 5 and coinAdTimes 3 it reads addCoinByWatchAd[2]. The coin
        /// total is not changed here; ShowCoinAnim reports the gain when its counter tween ends.
        /// </summary>
        private void OnAdReward(string placeId)
        {
            if ("CoinSongPanelRewardAd".Equals(placeId))
            {
                
                int oCoins = _contexts.userState.coin.value;
                int addCoins = _contexts.config.addCoinByWatchAd.value[
                    _contexts.config.coinAdMaxTimes.value - _contexts.userState.coinAdTimes.value];
                int nCoins = oCoins + addCoins;
                ShowCoinAnim(adButton.gameObject, oCoins, nCoins);
                _isReward = true;
            }
        }

        /// <summary>
        /// When the ad closes without a reward, it undoes OnAd's touchButton and YouTube changes
        /// right away. After a reward, the coin tween's OnComplete does this instead.
        /// </summary>
        private void OnAdClose(string placeId)
        {
            if (!_isReward) {
                touchButton.gameObject.SetActive(false);
                if (_isYoutube)
                {
                    YoutubePlayer.setPreviewVisible(true);
                    YoutubePlayer.resumePreviewVideo();
                }
            }
                
        }

        /// <summary>
        /// Closes by flagging the UI entity as destroyed rather than destroying the GameObject
        /// here.
        /// </summary>
        public void OnClose()
        {
            SoundPlayer.Instance.ButtonClose();
            ((UiEntity)_entity).isDestroyed = true;
        }

        /// <summary>
        /// With views left, shows the next reward using the same index as OnAdReward; for example,
        /// max 5 with 2 left shows addCoinByWatchAd[3]. With none left, it shows the first entry
        /// and disables the button with grey sprites.
        /// </summary>
        private void RefreshCoinAd()
        {
            if (_contexts.userState.coinAdTimes.value > 0)
            {
                coinAdPointImage.gameObject.SetActive(true);
                coinAdCoinText.text = "+" +
                                      _contexts.config.addCoinByWatchAd.value[
                                          _contexts.config.coinAdMaxTimes.value - _contexts.userState.coinAdTimes.value];
                coinAdCountText.text = _contexts.userState.coinAdTimes.value.ToString();
                adButton.enabled = true;
                adButton.GetComponent<Image>().overrideSprite = btnLightSprite;
                adMvImage.overrideSprite = imgLightSprite;
            }
            else
            {
                coinAdPointImage.gameObject.SetActive(false);
                coinAdCoinText.text = "+" + _contexts.config.addCoinByWatchAd.value[0];
                adButton.enabled = false;
                adButton.GetComponent<Image>().overrideSprite = btnGreySprite;
                adMvImage.overrideSprite = imgGreySprite;
            }
        }

        /// <summary>
        /// Removing the signal listeners and destroying the listener entities stops callbacks from
        /// reaching this destroyed panel. Afterwards the playback chosen by _isYoutube is stopped.
        /// </summary>
        private void OnDestroy()
        {
            Signals.Get<ButtonShinyMaskSignal>().Dispatch(true);
            Signals.Get<AdRewardSignal>().RemoveListener(OnAdReward);
            Signals.Get<AdCloseSignal>().RemoveListener(OnAdClose);
            Signals.Get<SkuDetailsSignal>().RemoveListener(OnSkuDetailsSignal);
            if (_usEntity != null)
            {
                _usEntity.Destroy();
                _usEntity = null;
            }
            if (_isYoutube)
            {
                YoutubePlayer.stopPreviewVideo();
            }
            else
            {
                _audio.Stop();
            }
            if (_asEntity != null)
            {
                _asEntity.Destroy();
                _asEntity = null;
            }
        }
        
        /// <summary>
        /// Called through the coin-ad-times listener, so the button state follows the remaining ad
        /// count.
        /// </summary>
        public void OnAnyCoinAdTimes(UserStateEntity entity, int value)
        {
            RefreshCoinAd();
        }

        /// <summary>
        /// Closes this panel first, logs an analytics event with the weekly SKU, then starts the
        /// purchase under the same event name.
        /// </summary>
        public void OnVip()
        {
            ((UiEntity)_entity).isDestroyed = true;
            var sku = BillingConsts.SkuVipWeekly;
            var dictionary = new Dictionary<string, object>
            {
                {"sku", sku}
            };
            _contexts.analytics.LogEvent("DormezoVipClickCoinSongPanelVipBtn", dictionary);
            BillingHelper.Purchase(sku, "DormezoVipClickCoinSongPanelVipBtn");
        }
        
        public SpectrumAnalyzer spectrum;
        public AudioSource _audio;
        /// <summary>
        /// Converts the coin icon and the source box to local points of this panel's RectTransform
        /// through the UI camera. It then spawns one coin per offset around the box; each flies to
        /// the icon, and when it lands it is destroyed, may spawn an effect and triggers a
        /// vibration.
        /// </summary>
        void ShowCoinAnim(GameObject box, int oriCoins, int nowCoins)
        {
            
            // Start offsets around the box. Their count (14) sets both how many coins fly and the
            // length of the counter tween.
            Vector3 []randomArray = new Vector3[]
            {
                new Vector3(-29, 67, 0),
                new Vector3(-2, -66, 0),
                new Vector3(36, 63, 0),
                new Vector3(71, 49, 0),
                new Vector3(-57, 19, 0),
                new Vector3(-7, 16, 0),
                new Vector3(-32, -7, 0),
                new Vector3(83, -21, 0),
                new Vector3(-65, -5, 0),
                new Vector3(-24, 35, 0),
                new Vector3(25, 33, 0),
                new Vector3(-25, 89, 0),
                new Vector3(22, 63, 0),
                new Vector3(-11, -21, 0)
            };
            Vector2 p0;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(base.transform.GetComponent<RectTransform>(),
                    GameObjectCache.UICamera.WorldToScreenPoint(coinImageCoin.transform.position),
                    GameObjectCache.UICamera,
                    out p0);
            Vector2 result;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(base.transform.GetComponent<RectTransform>(),
                GameObjectCache.UICamera.WorldToScreenPoint(box.transform.position), GameObjectCache.UICamera,
                out result);
            // One instance of the loaded prefab serves as the clone source; it is parked far away
            // during the loop and destroyed afterwards, while the clones remain.
            GameObject prefab = Instantiate(Resources.Load<GameObject>("Prefabs/Effect/jinbi_dh_01"));
            prefab.transform.position = new Vector3(9999f, 9999f, 9999f);
            int len = randomArray.Length;
            int i;
            for (i = 0; i < len; i++)
            {
                Vector3 randVec = new Vector3(result.x, result.y, -100) + randomArray[i];
                // Clones are parented to the panel so they use its local space. Each is shrunk to
                // 70% and its animation starts at a random normalized time from 0.0 to 0.9.
                GameObject coin = GameObject.Instantiate(prefab, base.transform);
                coin.transform.localPosition = randVec;
                var scale = coin.transform.localScale;
                coin.transform.localScale = scale * 0.7f;
                coin.GetComponent<Animator>().Play("jinbi_dh_01", -1, UnityEngine.Random.Range(0, 10) / 10f);
                // vec[0] is the path's end at the coin icon. vec[1] and vec[2] lie within -50..49
                // (int Random.Range excludes the max) of the start and of the icon. The z stays at
                // randVec's -100.
                var vec = new Vector3[3];
                vec[0] = new Vector3(p0.x, p0.y, randVec.z);
                vec[1] = coin.transform.localPosition + new Vector3(UnityEngine.Random.Range(-50, 50), UnityEngine.Random.Range(-50, 50), 0);
                vec[2] = vec[0] + new Vector3(UnityEngine.Random.Range(-50, 50), UnityEngine.Random.Range(-50, 50), 0);
                // Path duration is 0.4 + 0.1*i seconds, so coin 0 lands at 0.4 s and coin 13 lands
                // at 1.7 s, one after another.
                DOTween.Sequence().Append(
                    coin.transform.DOLocalPath(vec, 0.4f + i * 0.1f, PathType.CubicBezier).SetEase(Ease.InSine)
                        .OnComplete(() =>
                        {
                            Destroy(coin);
                            // Only one landing effect is spawned per gate window; other landings
                            // in the window only vibrate.
                            if (_coinEffectTime <= 0)
                            {
                                var effect = Instantiate(coinImageEffect, coinImageCoin.transform);
                                effect.SetActive(true);
                                _coinEffectList.Add(effect);
                                _coinEffectTime = 0.2f;
                            }
                            DeviceUtils.doVibrate(1);
                        }));
                // The scale tween starts 0.3 s in and runs as long as the path, so it would finish
                // 0.3 s after landing; the coin is destroyed on landing while still growing.
                DOTween.Sequence().AppendInterval(0.3f).Append(coin.transform.DOScale(70, 0.4f + i * 0.1f));
            }
            Destroy(prefab);
            //动画的时间 -- 跳动1.4s
            float time = len * 0.1f;
            coinText.text = oriCoins.ToString();
            // Counts coinText from oriCoins to nowCoins. Only on completion is the gain reported,
            // through a new userState entity carrying ObtainCoin with CoinChangeWay.CoinAd. After
            // that, OnAd's UI changes are undone and _isReward is cleared.
            DOTween.To(() => oriCoins, value => { coinText.text = value.ToString(); }, nowCoins, time)
                .SetEase(Ease.InSine).SetDelay(0.7f)
                .OnComplete(() =>
                {
                    _contexts.userState.CreateEntity()
                        .AddObtainCoin(oriCoins, nowCoins, CoinChangeWay.CoinAd);
                    touchButton.gameObject.SetActive(false);
                    spectrum.Show();
                    if (_isYoutube)
                    {
                        YoutubePlayer.setPreviewVisible(true);
                        YoutubePlayer.resumePreviewVideo();
                    }
                    _isReward = false;
                });
            SoundPlayer.Instance.FlyCoin();
        }
        
        /// <summary>
        /// Destroys the oldest landing effect; does nothing when the list is empty.
        /// </summary>
        public void CoinParticelCallBack()
        {
            if (_coinEffectList.Count > 0)
            {
                Destroy(_coinEffectList[0]);
                _coinEffectList.RemoveAt(0);
            }
        }
        
        /// <summary>
        /// Plays only when IsLatestAsset confirms a usable copy. Otherwise that check requests a
        /// download, whose DOWNLOADED status calls back here. Missing versions count as 0. When
        /// local &gt;= patch the clip comes from Resources under Mp3/assetId, and a null clip plays
        /// nothing; otherwise the downloaded file is loaded from disk.
        /// </summary>
        private void PlayMp3(string songId)
        {
            SongLibEntity songLibEntity = _contexts.songLib.GetEntityWithSongId(songId);
            string assetId = songLibEntity.mp3FileName.value;
            if (IsLatestAsset(songId,assetId))
            {
                String _path = "Mp3/" + assetId;
                string localPath = global::Services.Storage.SongMp3DownloadPath(assetId);
                AssetEntity assetEntity = _contexts.asset.GetEntityWithAssetId(assetId);
                long localVersion = assetEntity != null && assetEntity.hasLocalVersion ? assetEntity.localVersion.value : 0;
                long patchVersion = assetEntity != null && assetEntity.hasPatchVersion ? assetEntity.patchVersion.value : 0;
                if (localVersion >= patchVersion)
                {
                    AudioClip audioObj = Resources.Load<AudioClip>(_path);
                    if (audioObj != null)
                    {
                        _audio.clip = audioObj;
                        _audio.Play();
                        spectrum.Show();
                    }
                }
                else
                {
                    StartCoroutine(LoadSongCoroutine(localPath));
                }
            }
        }

        private IEnumerator LoadSongCoroutine(string path)
        {
            string filePath = "file://" + path;
            using (var www = UnityWebRequestMultimedia.GetAudioClip(filePath,AudioType.MPEG))
            {
                yield return www.SendWebRequest();
                if (www.isNetworkError)
                {
                    _contexts.debug.Log(www.error);
                }
                else
                {
                    _audio.clip = DownloadHandlerAudioClip.GetContent(www);
                    _audio.Play();
                    spectrum.Show();
                }
            }
        }

        /// <summary>
        /// Versions missing on the entity count as 0. If the remote version exceeds the larger of
        /// patch and local (for example remote 5, patch 3, local 4), a download starts and false is
        /// returned. An unknown asset also returns false.
        /// </summary>
        private bool IsLatestAsset(string songId,string assetId)
        {
            AssetEntity entity = _contexts.asset.GetEntityWithAssetId(assetId);
            if (entity == null)
            {
                Debug.Log(assetId + " is not exist, songId = " + songId);
                return false;
            }
            String _path = "Mp3/" + assetId;
            string localPath = global::Services.Storage.SongMp3DownloadPath(entity.assetId.value);
            if (entity.hasRemoteVersion)
            {
                long hasVersion = Math.Max(entity.hasPatchVersion ? entity.patchVersion.value : 0, entity.hasLocalVersion ? entity.localVersion.value : 0);
                if (entity.remoteVersion.value > hasVersion)
                {
                    Debug.Log(assetId + " isDownloading, songId = " + songId);
                    global::Services.SongUpdate.UpdateSongMp3(songId, entity);
                    return false;
                }
            }

            // When local > patch, the bundled Resources file must exist; otherwise the downloaded
            // file must exist. If the required file is missing, the matching version component is
            // removed and a new download is requested.
            var patch_v = entity.hasPatchVersion ? entity.patchVersion.value : 0;
            if ((entity.hasLocalVersion ? entity.localVersion.value : 0) > patch_v)
            {
                if (!global::Services.Storage.ResourceFileExists(_path))
                {
                    Debug.Log("localVersion > patchVersion but "+ _path+" is not exists, songId = " + songId);
                    entity.RemoveLocalVersion();
                    global::Services.SongUpdate.UpdateSongMp3(songId, entity);
                    return false;
                }
            }
            else
            {
                if (!global::Services.Storage.DownloadFileExists(localPath))
                {
                    Debug.Log("localVersion < patchVersion but "+ localPath+" is not exists");
                    entity.RemovePatchVersion();
                    global::Services.SongUpdate.UpdateSongMp3(songId, entity);
                    return false;
                }
            }
            
            return true;
        }
        
        /// <summary>
        /// The entity argument is not compared with this song's asset, so PlayMp3 repeats its
        /// checks after any download reaches DOWNLOADED.
        /// </summary>
        public void OnAnyDownloadStatus(AssetEntity entity, Status value)
        {
            if (value == Status.DOWNLOADED)
            {
                PlayMp3(_songId);
            }
        }
    }
}
