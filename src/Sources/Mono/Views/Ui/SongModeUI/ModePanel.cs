/*
 * Shows a popup for one song group with up to three mode buttons, one for each of the group's
 * songs. The group is picked by the songIndex entry in the ui entity's parameter dictionary. Name
 * and author come from the group's first song. Each button shows a level background, a cover
 * image, the saved score and the earned stars, and starts the battle flow for its own song id when
 * clicked.
 */
using System.Collections.Generic;
using Entitas;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using UnityImageLoader;
using static Services;

namespace Sources.Mono.Views.Ui.SongModeUI
{
    public class ModePanel : BasePopupPanel
    {
        public Text nameText;
        public Text authorText;
        public Button[] modeBtns;

        private SongListEntity _slEntity;
        private UiEntity _uiEntity;

        public Sprite[] levelSprite;
        public Sprite starSprite;

        public override void RefreshView(Contexts contexts, IEntity entity)
        {
            base.RefreshView(contexts, entity);

            _uiEntity = (UiEntity)entity;
            var dict = ((Dictionary<string, object>)_uiEntity.uiParameter.value);
            // A missing key, group or first song returns before the buttons are touched, so they
            // keep whatever state they had before.
            if (!dict.ContainsKey("songIndex"))
            {
                return;
            }

            // Unboxing with (int) throws if the stored value is any other numeric type, so the
            // caller must put an int here.
            var songIndex = (int)dict["songIndex"];

            var group = _contexts.songList.GetEntityWithSongListItem(songIndex);
            if (group == null)
            {
                return;
            }

            var se = _contexts.songLib.GetEntityWithSongId(group.songListItem.songs[0].ToString());
            if (se == null)
            {
                return;
            }

            var songName = Config.GetSongName(se.name.value);
            nameText.text = songName;
            authorText.text = se.author.value;

            // All three buttons are hidden first, so a group with fewer songs, or with songs
            // missing from the library, shows only the buttons filled below.
            for (var i = 0; i < 3; i++)
            {
                modeBtns[i].gameObject.SetActive(false);
            }

            for (var i = 0; i < 3; i++)
            {
                // Button i is tied to position i in the group's song list, not to the song's
                // level.
                if (i >= group.songListItem.songs.Length)
                {
                    continue;
                }

                var sid = group.songListItem.songs[i];
                var songEntity = _contexts.songLib.GetEntityWithSongId(sid.ToString());
                if (songEntity == null)
                {
                    continue;
                }

                var level = songEntity.level.value;
                modeBtns[i].gameObject.SetActive(true);
                // Listeners from an earlier refresh are removed before the current one is added.
                modeBtns[i].onClick.RemoveAllListeners();
                // sid is declared inside the loop, so each listener sends its own song id to the
                // ValidateSongId battle step and logs it in the analytics event.
                modeBtns[i].onClick.AddListener(() =>
                {
                    SoundPlayer.Instance.ButtonClick();
                    _contexts.battle.ReplaceBattleStep(sid.ToString(), BattleStep.ValidateSongId);
                    _contexts.analytics.LogEvent("DormezoClickMainSongPlay", new Dictionary<string, object>()
                    {
                        {"song_id", sid.ToString()}
                    });
                });

                SetSongImage(se, modeBtns[i].transform.Find("Image").GetComponent<RawImage>());

                // Levels start at 1, so level 1 picks levelSprite[0].
                modeBtns[i].transform.Find("BgImage").GetComponent<Image>().sprite = levelSprite[level - 1];
                var scoreText = modeBtns[i].transform.Find("Text").GetComponent<Text>();
                var record = _contexts.songRecord.GetEntityWithSongRecord(sid.ToString());
                if (record != null)
                {
                    var hadRecord = record.songRecord;
                    scoreText.text = hadRecord.score.ToString();
                    // Only the first stars images, out of five, are switched to the star sprite;
                    // the rest are not changed here.
                    for (var j = 0; j < 5; ++j)
                    {
                        if (j < hadRecord.stars)
                        {
                            modeBtns[i].transform
                                .Find(string.Format("Image{0}", j + 1)).GetComponent<Image>().sprite = starSprite;
                        }
                    }
                }
                else
                {
                    scoreText.text = "0";
                }
            }
        }

        private void SetSongImage(SongLibEntity e, RawImage songImage)
        {
            var option = new DisplayOption.Builder();
            // The same texture is shown while the picture loads and when loading fails.
            option.loadingImagePath = "Textures/shouye_lb_mr_fm";
            option.loadErrorImagePath = "Textures/shouye_lb_mr_fm";
            ImageLoader.GetInstance().Display(songImage, e.picture.value, option.Build());
        }

        private void OnDestroy()
        {
            if (_slEntity != null)
            {
                _slEntity.Destroy();
                _slEntity = null;
            }
        }

        public void OnClose()
        {
            SoundPlayer.Instance.ButtonClose();
            // _uiEntity is assigned in RefreshView, so closing needs a refresh to have run first.
            _uiEntity.isDestroyed = true;
        }
    }
}
