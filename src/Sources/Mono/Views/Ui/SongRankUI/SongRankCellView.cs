/*
 * Fills one row of a song ranking list from the UI entities carrying SongRankListItem.
 * ScrollCellIndex maps a row index into that group and shows a medal sprite for the top three or
 * the rank text otherwise. The current player's row is highlighted, and its name and avatar come
 * from the user info context instead of the list item. Avatars with a URL load through
 * ImageLoader; rows without one fall back to built-in head sprites.
 */
using System;
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using UnityEngine.UI;
using UnityImageLoader;

namespace Sources.Mono.Views.Ui.SongRankUI
{
    public class SongRankCellView : MonoBehaviour
    {
        public Text rankText;
        public Image rankImage;
        public Widgets.TapText nameText;
        public Text scoreText;
        public Image[] starImages;

        public CircleImage headImage;
        public Sprite[] rankSprite;
        public Sprite[] starSprite;
        public Sprite[] headSprite;

        /// <summary>
        /// Fetched once in Awake. The group's entity order decides which entity each row index
        /// shows.
        /// </summary>
        private IGroup<UiEntity> _uiGroup;
        private Contexts _contexts;


        private void Awake()
        {
            _contexts = Contexts.sharedInstance;
            _uiGroup = _contexts.ui.GetGroup(UiMatcher.SongRankListItem);
        }


        /// <summary>
        /// idx must be below the group's count. Indexes 0 to 2 use rankSprite[0..2], and starImages
        /// needs five entries.
        /// </summary>
        private void ScrollCellIndex(int idx)
        {
            // Refills the shared _uiBuff list with the group's current entities instead of
            // allocating a new list on each call.
            var items = _uiGroup.GetEntities(_uiBuff);
            var item = items[idx];
            var showRankImage = idx < 3;
            
            rankImage.gameObject.SetActive(showRankImage);
            rankText.gameObject.SetActive(idx >=3);
            if (idx < 3)
            {
                rankImage.overrideSprite = rankSprite[idx];
            }
            rankText.text = item.songRankListItem.rank;
            scoreText.text = item.songRankListItem.score;

            var headUrl = item.songRankListItem.headUrl;
            if (!string.IsNullOrEmpty(item.songRankListItem.name))
            {
                nameText.text = item.songRankListItem.name;
            }
            else
            {
                nameText.str = "NoName";
            }
            var bgImage = GetComponent<Image>();
            var color = bgImage.color;
            // The player's identity is the signed-in user id, else the anonymous id, else empty.
            // With an empty id, only rows whose uid is empty count as the player's.
            var userId = _contexts.userInfo.hasUserId ? _contexts.userInfo.userId.Id : "";
            if (string.IsNullOrEmpty(userId))
            {
                if (_contexts.userInfo.hasAnonymousUserId)
                {
                    userId = _contexts.userInfo.anonymousUserId.Id;
                }
            }
            if (item.songRankListItem.uid == userId)
            {
                color.a = 255;
                bgImage.color = color;
                // With a stars value of 3, slots 0 to 2 get starSprite[0] and slots 3 and 4 get
                // the empty sprite: starSprite[1] on the player's row, starSprite[2] on other
                // rows.
                for (var i = 0; i < 5; i++)
                {
                    if (i < Convert.ToInt32(item.songRankListItem.stars))
                    {
                        starImages[i].overrideSprite = starSprite[0];
                    }
                    else
                    {
                        starImages[i].overrideSprite = starSprite[1];
                    }
                }
                scoreText.color = new Color(173 / 255.0f, 93 / 255.0f, 7 / 255f, 1);

                if (_contexts.userInfo.hasUserName)
                {
                    if (!string.IsNullOrEmpty(_contexts.userInfo.userName.name))
                    {
                        nameText.text = _contexts.userInfo.userName.name;
                    }
                    else
                    {
                        nameText.str = "NoName";
                    }
                }
                else
                {
                    nameText.str = "NoName";
                }
                // The player's row uses the user's own avatar, even if the list item carries
                // another URL.
                headUrl = _contexts.userInfo.hasUserAvatar ? _contexts.userInfo.userAvatar.avatar : "";
            }
            else
            {
                color.a = 0;
                bgImage.color = color;
                for (var i = 0; i < 5; i++)
                {
                    starImages[i].overrideSprite = i < Convert.ToInt32(item.songRankListItem.stars) ? starSprite[0] : starSprite[2];
                }
                scoreText.color = new Color(0.23529412f, 0.42745098f, 0.81960785f);

            }

            // Without a URL, the player's row gets headSprite[0] and other rows get headSprite[1].
            if (headUrl == "")
            {
                headImage.overrideSprite = (item.songRankListItem.uid == userId) ? headSprite[0]:headSprite[1];
            }
            else
            {
                SetAvatar(headUrl, headImage);
            }
        }

        private static void SetAvatar(string avatarUrl, CircleImage image)
        {
            ImageLoader.GetInstance().Display(image, avatarUrl);
        }

        private readonly List<UiEntity> _uiBuff = new List<UiEntity>();

       
    }
}
