/*
 * Shows a loading panel while a song's asset files download, tracks their progress from download
 * callbacks and retries on error. InitializeView reads the song id and resource count from the UI
 * entity's loading info, then looks up the song's json and mp3 asset ids in the song library.
 * OnDownload and OnDownloadStatus ignore ids matching neither. A finished download or a retryable
 * error sets the battle step back to CheckSongAssets for the song. After the retry limit, the
 * warning layout replaces the loading layout until OnRetry or OnCancel is pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityImageLoader;

namespace Sources.Mono.Views.Ui.LoadingUI
{
    public class LoadSongPanel : UnityGameView, IEventListener
    {
        public Image centerImage;
        public RawImage songImage;
        public GameObject warnLayout;
        public GameObject loadingLayout;
        public Image progressBar;
        public Text progressText;

        private UiEntity _uiEntity;
        private int _updateAssetTotal;
        private string _songId;
        private string _mp3AssetId;
        private string _dormezoAssetId;
        
        private float _mp3AssetProgress;
        private float _dormezoAssetProgress;

        /// <summary>
        /// Counts attempts starting at 1. Each retried error increments it, and once it reaches
        /// MaxtryTime the next error shows the warning, so a limit of 3 allows two automatic
        /// retries.
        /// </summary>
        private int _tryTime = 1;
        
        void Start()
        {
            // Stretches the panel over its parent and puts the center image's canvas two sorting
            // levels above this panel's canvas so it draws on top.
            var rect = GetComponent<RectTransform>();
            rect.offsetMax = Vector2.zero;
            rect.offsetMin = Vector2.zero;
            rect.localScale = Vector3.one;
            centerImage.GetComponent<Canvas>().sortingOrder = GetComponent<Canvas>().sortingOrder + 2;
        }

        public override void InitializeView(Contexts contexts, Entitas.IEntity entity)
        {
            base.InitializeView(contexts, entity);
            var e = (UiEntity) entity;
            
            _songId = e.loadingInfo.songId;
            // Decides how OnDownload blends progress; a value of 2 means both assets are being
            // downloaded.
            _updateAssetTotal = e.loadingInfo.resCount;

            var songLibEntity = _contexts.songLib.GetEntityWithSongId(_songId);
            _dormezoAssetId = songLibEntity.jsonFileName.value;
            _mp3AssetId = songLibEntity.mp3FileName.value;
            
            SetSongImage(songLibEntity, songImage);

            warnLayout.gameObject.SetActive(false);
            loadingLayout.gameObject.SetActive(true);
        }

        public void RegisterListeners(Contexts contexts, Entitas.IEntity entity)
        {
            _uiEntity = (UiEntity) entity;
        }

        public void OnCancel()
        {
            SoundPlayer.Instance.ButtonClose();
            // Marking the UI entity destroyed closes the panel; _uiEntity is only set by
            // RegisterListeners, so that call must come first.
            _uiEntity.isDestroyed = true;
        }

        public void OnRetry()
        {
            SoundPlayer.Instance.ButtonClick();
            warnLayout.gameObject.SetActive(false);
            loadingLayout.gameObject.SetActive(true);
            // Resetting the counter gives a manual retry the full number of automatic retries
            // again.
            _tryTime = 1;
            _contexts.battle.ReplaceBattleStep(_songId, BattleStep.CheckSongAssets);
        }

        private static readonly int MaxtryTime = 3;
        void SetSongImage(SongLibEntity e, RawImage img)
        {
            // An inactive panel skips the image request, leaving the song picture unset.
            if (!this.isActiveAndEnabled)
            {
                return;
            }

            // The same placeholder texture is shown while the picture loads and if loading fails.
            DisplayOption.Builder builder = new DisplayOption.Builder();
            builder.loadingImagePath = "Textures/shouye_lb_mr_fm";
            builder.loadErrorImagePath = "Textures/shouye_lb_mr_fm";
            ImageLoader.GetInstance().Display(img, e.picture.value, builder.Build());
        }
        
        public void OnDownloadStatus(string id, Status status)
        {
            // Only this song's two asset ids count; other downloads and a null id are ignored.
            if (id != null && (id.Equals(_dormezoAssetId) || id.Equals(_mp3AssetId)))
            {
                if (status == Status.DOWNLOADED)
                {
                    Debug.Log("OnAssetDownloadStatus assetId = " + id);
                    // Going back to CheckSongAssets makes the battle flow check the assets again
                    // after either file finishes.
                    _contexts.battle.ReplaceBattleStep(_songId, BattleStep.CheckSongAssets);
                }
                else if (status == Status.ERROR)
                {
                    if (_tryTime < MaxtryTime)
                    {
                        _tryTime++;
                        Debug.Log(string.Format("OnAssetDownloadStatus status error, _tryTime = {0}, retry to download song asset.", _tryTime));
                        _contexts.battle.ReplaceBattleStep(_songId, BattleStep.CheckSongAssets);
                    }
                    else
                    {
                        warnLayout.gameObject.SetActive(true);
                        loadingLayout.gameObject.SetActive(false);
                    }
                }
            }
        }
        
        public void OnDownload(string id, float progress)
        {
            bool refresh = false;
            if (id != null)
            {
                if (id.Equals(_dormezoAssetId))
                {
                    _dormezoAssetProgress = progress;
                    refresh = true;
                }
                else if (id.Equals(_mp3AssetId))
                {
                    _mp3AssetProgress = progress;
                    refresh = true;
                }
            }

            if (refresh)
            {
                // With two assets the json weighs 10% and the mp3 90%: json at 1.0 and mp3 at 0.5
                // give (10 + 45) / 100 = 0.55.
                if (_updateAssetTotal == 2)
                {
                    progressBar.fillAmount = (_dormezoAssetProgress * 10 + _mp3AssetProgress * 90) / 100;
                }
                else
                {
                    // With one asset, whichever file has reported non-zero progress drives the
                    // bar, json first; if both are zero the bar is left as it is.
                    if (_dormezoAssetProgress > 0)
                    {
                        progressBar.fillAmount = _dormezoAssetProgress;
                    }
                    else
                    {
                        if (_mp3AssetProgress > 0)
                        {
                            progressBar.fillAmount = _mp3AssetProgress;
                        }
                    }
                }
                // The percentage is truncated, so a fill of 0.999 shows 99%.
                progressText.text = string.Format("{0}%", (int) (progressBar.fillAmount * 100));
            }
        }
    }
}
