/*
 * Shows a song card with cover, name, author, level icons and a favorite toggle, and plays the
 * buy-song sound when it starts. RefreshView reads the song id and list index from the UI entity's
 * purchaseSongInfo, looks up the song and its list, and collects the list's distinct song ids.
 * OnFavorite and OnDislike send a DoFavorite request for the first of those ids, and the
 * song-record listener swaps the two buttons when a record for any of them changes. OnPlay closes
 * the panel and sends PlaySong with the list index up the hierarchy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Sources.Mono.Views.Ui.MainUI;
using UnityEngine;
using UnityEngine.UI;
using deVoid.Utils;
using I2.Loc;
using UnityEngine.Rendering;
using static Services;
using Sources.Mono.Utils;
using UnityImageLoader;

namespace Sources.Mono.Views.Ui.PurchaseSongUI
{
    public class PurchasedPanel: UnityGameView,IEventListener, IAnySongRecordListener
    {
        public RawImage songImage;
        public Text modelText;
        public SuperTextMesh nameText;
        public SuperTextMesh authorText;
        public Image[] levelImgs;
        public Button favoriteBtn;
        public Button dislikeBtn;
        public Sprite[] levelSprite;
        public GameObject shinyEffect;
        public GameObject card;

        private int _songIndex;
        /// <summary>
        /// Holds the current list's distinct song ids as strings, in list order, and is rebuilt on
        /// every RefreshView that finds both entities.
        /// </summary>
        private readonly List<string> _songIds = new List<string>();
        private SongRecordEntity _srEntity;
        private UiEntity _uiEntity;
        
        void Start()
        {
            // Adds a SortingGroup so the shiny effect renders one sorting order above this panel's
            // canvas.
            shinyEffect.AddComponent<SortingGroup>().sortingOrder = GetComponent<Canvas>().sortingOrder + 1;
            card.SetActive(true);
            SoundPlayer.Instance.BuySong();
        }

        public override void RefreshView(Contexts contexts, IEntity entity)
        {
            Signals.Get<ButtonShinyMaskSignal>().Dispatch(false);
            _uiEntity = (UiEntity) entity;
            var songIndex = _uiEntity.purchaseSongInfo.songIndex;
            var songId = _uiEntity.purchaseSongInfo.songId;
            _songIndex = songIndex;
            var songLibEntity = _contexts.songLib.GetEntityWithSongId(songId);
            var songListEntity = _contexts.songList.GetEntityWithSongListItem(songIndex);
            // If either lookup fails, the view is left as it was, although _songIndex has already
            // been updated.
            if (songLibEntity == null || songListEntity == null) return;

            _songIds.Clear();
            foreach (var sid in songListEntity.songListItem.songs)
            {
                // Skips repeats by comparing numerically, so songs {12, 12, 7} yield "12" and "7".
                if (!_songIds.Any(id =>  Convert.ToInt32(id) == sid))
                {
                    _songIds.Add(sid.ToString());
                }
            }
            
            SetSongImage(songLibEntity);
            var name = global::Services.Config.GetSongName(songLibEntity.name.value);
            // modelText serves as a scratch field: whatever ellipsized text it ends up holding is
            // copied into the SuperTextMesh.
            TextUtils.SetTextWithEllipsis(modelText, name);
            nameText.text = modelText.text;
            TextUtils.SetTextWithEllipsis(modelText, songLibEntity.author.value);
            authorText.text = modelText.text;

            // Hides all three icons first, so slots left from an earlier, longer list do not stay
            // visible.
            for (int i = 0; i < 3; i++)
            {
                levelImgs[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < 3; i++)
            {
                if (i < songListEntity.songListItem.songs.Length)
                {
                    var sid = songListEntity.songListItem.songs[i];
                    var song = _contexts.songLib.GetEntityWithSongId(sid.ToString());
                    if (song != null)
                    {
                        // Icons fill from the right. With three songs, song 0 lands in slot 2 and
                        // song 2 in slot 0; with two songs, song 0 goes to slot 1. A level of 1
                        // picks levelSprite[0].
                        var idx = songListEntity.songListItem.songs.Length - i - 1;
                        levelImgs[idx].gameObject.SetActive(true);
                        levelImgs[idx].sprite = levelSprite[song.level.value - 1];
                    }
                }
            }

            favoriteBtn.gameObject.SetActive(false);
            dislikeBtn.gameObject.SetActive(true);
        }

        public void RegisterListeners(Contexts contexts, IEntity entity)
        {
            _srEntity = _contexts.songRecord.CreateEntity();
            _srEntity.AddAnySongRecordListener(this);
        }

        private void OnDestroy()
        {
            if(_srEntity != null)
            {
                _srEntity.Destroy();
                _srEntity = null;
            }
        }

        public void OnClose()
        {
            SoundPlayer.Instance.ButtonClose();
            _uiEntity.isDestroyed = true;
            Signals.Get<ButtonShinyMaskSignal>().Dispatch(true);
        }

        public void OnPlay()
        {
            SoundPlayer.Instance.ButtonClick();
            _uiEntity.isDestroyed = true;
            transform.SendMessageUpwards("PlaySong", _songIndex);
        }

        private void SetSongImage(SongLibEntity e)
        {
            var builder = new DisplayOption.Builder()
            {
                loadingImagePath = "Textures/shouye_lb_mr_fm",
                loadErrorImagePath = "Textures/shouye_lb_mr_fm"
            };
            ImageLoader.GetInstance().Display(songImage, e.picture.value, builder.Build());
        }

        public void OnFavorite()
        {
            SoundPlayer.Instance.Favorite();
            var sid = _songIds[0];
           // Reads _songIds[0], so RefreshView must have filled the list; indexing an empty list
           // throws.
           _contexts.songRecord.CreateEntity().AddDoFavorite(_songIndex, sid, true);
        }
        public void OnDislike()
        {
            SoundPlayer.Instance.Dislike();
            var sid = _songIds[0];
            _contexts.songRecord.CreateEntity().AddDoFavorite(_songIndex, sid, false);
        }
        public void OnAnySongRecord(SongRecordEntity entity, string songId, int score, int stars, bool isFavorited, bool isPurchased, bool hasPlayed, bool hasHpShowed)
        {
            // Ignores events while the panel is inactive, and events for songs outside this list.
            if(!isActiveAndEnabled) return;
            if (!_songIds.Any(sid => songId == sid))
            {
                return;
            }
            // A favorited song shows only the dislike button, and an unfavorited one only the
            // favorite button.
            favoriteBtn.gameObject.SetActive(!isFavorited);
            dislikeBtn.gameObject.SetActive(isFavorited);
        }
    }
}
