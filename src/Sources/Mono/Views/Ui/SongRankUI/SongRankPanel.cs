/*
 * Shows leaderboards for one song group, with one tab per difficulty level. RefreshView reads the
 * song index from the SongRankSong dialog entity, maps each song to a tab by its level in
 * _songIds, lays out the tabs and starts one rank request per tab. Each response is merged with
 * the player's own record, cut down to one user per distinct score and cached in _songRankDic.
 * When the last request finishes, whether it succeeded or failed, the lowest available level's tab
 * is selected. That redraws the list through RefreshList as one SongRankListItem entity per row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Sources.Models.SongRank;
using Newtonsoft.Json;
using static Services;
using Sources.Mono.Utils;
using Sources.Mono.Widgets;
using UnityEngine;
using UnityEngine.UI;
using UnityImageLoader;

namespace Sources.Mono.Views.Ui.SongRankUI
{
    [Serializable]
    public class SongRankPanel : UnityGameView
    {
        public LoopVerticalScrollRect rankList;
        public Text songText;
        public Text authorText;
        public CircleImage songImage;
        public TapText rankText;
        public Image rankImage;
        public TapText nameText;
        public Text scoreText;
        public Image[] starImages;
        public Button[] tabButtons;
        public CircleImage headImage;
        public Image arrowImg;
        public Image errorImg;
        public GameObject loadingAnim;

        public Sprite[] starSprite;
        public Sprite[] rankSprite;
        public Sprite[] tabSprite;

        /// <summary>
        /// Song ids indexed by level minus one (0 easy, 1 normal, 2 hard). An empty string means
        /// that level has no tab and sends no request.
        /// </summary>
        private readonly string[] _songIds = new[] {"", "", ""};
        /// <summary>
        /// Counts rank requests still pending. Both response paths decrement it, and whichever one
        /// brings it to zero selects the first tab.
        /// </summary>
        private int _loadingRankCounter;
        
        /// <summary>
        /// Cached rank rows per song id. HandleResponse fills each id once, and RefreshList reads a
        /// copy.
        /// </summary>
        private readonly Dictionary<string, List<SongRankUserItemModel>> _songRankDic =
            new Dictionary<string, List<SongRankUserItemModel>>();

        public override void RefreshView(Contexts contexts, IEntity entity)
        {
            base.RefreshView(contexts, entity);
            _entity = entity;

            // The dialog entity that opened this panel is marked destroyed at once, but its
            // songIndex and songId are still read from it below.
            var dialogEntity = contexts.ui.GetGroup(UiMatcher.SongRankSong).GetSingleEntity();
            dialogEntity.isDestroyed = true;
            var songIndex = dialogEntity.songRankSong.songIndex;
            for (var i = 0; i < 3; i++)
            {
                tabButtons[i].gameObject.SetActive(false);
            }

            var showTabs = new List<Button>();
            var group = _contexts.songList.GetEntityWithSongListItem(songIndex);
            for (var i = 0; i < group.songListItem.songs.Length; ++i)
            {
                var songId = group.songListItem.songs[i].ToString();
                var song = _contexts.songLib.GetEntityWithSongId(songId);
                if (song == null)
                {
                    continue;
                }

                var level = song.level.value - 1;
                // When two songs share a level, the first one in the group's list keeps the tab.
                if (tabButtons[level].IsActive())
                {
                    continue;
                }

                _songIds[level] = songId;
                tabButtons[level].gameObject.SetActive(true);
                showTabs.Add(tabButtons[level]);
            }

            // With a tab width of 100 and three songs, x = -(150 + 2 * -5) - 50 = -190, and the
            // loop below places the tabs at -190, -95 and 0, each one width minus 5 to the right
            // of the last. The count used here is the group's song count, not the number of shown
            // tabs.
            var x = -(tabButtons[0].GetComponent<RectTransform>().rect.width * group.songListItem.songs.Length * 0.5f + (group.songListItem.songs.Length - 1) * -5f) - tabButtons[0].GetComponent<RectTransform>().rect.width * 0.5f;
            for (var i = 0; i < showTabs.Count; i++)
            {
                var tr = showTabs[i].transform;
                var p = tr.localPosition;
                p.x = x + i * -5f + tabButtons[0].GetComponent<RectTransform>().rect.width * i;
                tr.localPosition = p;
            }
            
            arrowImg.gameObject.SetActive(false);

            // This runs before any download finishes, so it shows the song's details with no rows
            // unless the cache already holds that id.
            RefreshList(dialogEntity.songRankSong.songId);

            DownloadRankJsons();

            var avatarUrl = _contexts.userInfo.hasUserAvatar ? _contexts.userInfo.userAvatar.avatar : "";
            SetAvatar(avatarUrl, headImage);
            errorImg.gameObject.SetActive(false);
        }
        
        private void RefreshList(string songId)
        {
            // Rows from the previous tab are destroyed first so that rows from two songs are not
            // mixed in the list.
            var oldSongRankListEntityList = _contexts.ui.GetEntities(UiMatcher.SongRankListItem).ToList();
            foreach (var entity in oldSongRankListEntityList) entity.Destroy();

            var se = _contexts.songLib.GetEntityWithSongId(songId);
            if (se == null)
            {
                return;
            }

            var songName = Config.GetSongName(se.name.value);
            songText.text = songName;
            authorText.text = se.author.value;
            SetSongImage(se.picture.value, songImage);

            // A copy of the cached list. Null means no response has been stored for this song yet:
            // the arrow and the rank icon are then left as they were, and the list gets zero rows.
            var songs = _songRankDic.ContainsKey(songId)
                ? _songRankDic[songId].ToList()
                : null;

            // The arrow appears only when there are more than eight rows.
            if (songs != null)
                arrowImg.gameObject.SetActive(songs.Count > 8);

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

            // The rank text starts at a fixed placeholder. It is overwritten below only when the
            // player is found at position 4 or beyond.
            rankText.str = "未上榜";

            var record = _contexts.songRecord.GetEntityWithSongRecord(songId);

            if (record != null)
            {
                var hadRecord = record.songRecord;
                scoreText.text = hadRecord.score.ToString();
                for (var i = 0; i < 5; i++)
                {
                    // The first stars images, after converting stars to int, get starSprite[0],
                    // and the remaining images of the five get starSprite[1].
                    if (i < Convert.ToInt32(hadRecord.stars))
                    {
                        starImages[i].overrideSprite = starSprite[0];
                    }
                    else
                    {
                        starImages[i].overrideSprite = starSprite[1];
                    }
                }
            }
            else
            {
                scoreText.text = "0";
                for (var i = 0; i < 5; i++)
                {
                    starImages[i].overrideSprite = starSprite[1];
                }
            }

            if (songs != null)
            {
                // 999999 marks the player as not found, and j is the 1-based position of each row.
                var curRank = 999999;
                var j = 1;
                foreach (var song in songs)
                {
                    // The player id falls back to the anonymous id when there is no user id or it
                    // is empty, the same rule DownloadRankJsons uses.
                    var id = _contexts.userInfo.hasUserId ? _contexts.userInfo.userId.Id : "";
                    if (string.IsNullOrEmpty(id) && _contexts.userInfo.hasAnonymousUserId)
                    {
                        id = _contexts.userInfo.anonymousUserId.Id;
                    }
                    if (song.uid == id)
                    {
                        curRank = j;
                        break;
                    }

                    j++;
                }

                // Positions 1 to 3 show a medal sprite from rankSprite[curRank - 1]. Any other
                // position shows the text, which keeps the placeholder when the player was not
                // found.
                rankImage.gameObject.SetActive(curRank <= 3);
                rankText.gameObject.SetActive(curRank > 3);
                if (curRank <= 3)
                {
                    rankImage.overrideSprite = rankSprite[curRank - 1];
                }
                else if (curRank != 999999)
                {
                    rankText.text = curRank.ToString();
                }

                var i = 1;
                foreach (var song in songs)
                {
                    var newSongRankListEntity = _contexts.ui.CreateEntity();
                    // Each row becomes a ui entity carrying its 1-based rank, with score and stars
                    // stored as strings alongside name, avatar url and uid.
                    newSongRankListEntity.AddSongRankListItem(i.ToString(), song.score.ToString(), song.stars.ToString(),
                        song.name, song.headUrl, song.uid);
                    i++;
                }
            }

            // With no cached list, the count is zero, so the rebuilt list is empty.
            rankList.totalCount = songs != null ? songs.Count : 0;
            rankList.RefillCells();
        }

        private void SetAvatar(string avatarUrl, CircleImage image)
        {
            var option = new DisplayOption.Builder();
            option.loadingImagePath = "Textures/shouye_lb_mr_fm";
            option.loadErrorImagePath = "Textures/shouye_lb_mr_fm";
            ImageLoader.GetInstance().Display(image, avatarUrl, option.Build());
        }
        
        private void SetSongImage(string url, CircleImage image)
        {
            ImageLoader.GetInstance().Display(image, url);
        }

        /// <summary>
        /// Builds the rank list for one song from a server response and caches it. The player's
        /// local record is merged into the score-ordered data. Then one user is chosen per distinct
        /// score so that no uid appears twice, and the result is stored unless this song is already
        /// cached.
        /// </summary>
        private void HandleResponse(string songId, string userId, SongRankListModel response)
        {
            Debug.Log($"HandleResponse songId = {songId}, userId = {userId}");
            var datas = response.data.ToList();
            var record = _contexts.songRecord.GetEntityWithSongRecord(songId);
            // The local record takes part only when it has a positive score. It is wrapped as a
            // one-user entry carrying the player's id, avatar and name.
            if (record != null && record.songRecord.score > 0)
            {
                var node = new SongRankItemModel()
                {
                    score = record.songRecord.score,
                    userList = new SongRankUserItemModel[1]
                    {
                        new SongRankUserItemModel()
                        {
                            time = 0,
                            stars = record.songRecord.stars,
                            score = record.songRecord.score,
                            uid = userId,
                            headUrl = _contexts.userInfo.hasUserAvatar
                                ? _contexts.userInfo.userAvatar.avatar
                                : "",
                            name = _contexts.userInfo.hasUserName ? _contexts.userInfo.userName.name : ""
                        }
                    }
                };

                var added = false;
                // Expects scores in descending order. With scores 900, 700, 500, a local 800 is
                // inserted before 700, and a local 700 replaces the 700 entry along with all its
                // users. A local 400 is appended only while the list holds fewer than 50 entries.
                for (var i = 0; i < datas.Count; ++i)
                {
                    if (node.userList[0].score > datas[i].score)
                    {
                        datas.Insert(i, node);
                        added = true;
                        break;
                    }

                    if (node.userList[0].score == datas[i].score)
                    {
                        datas[i] = node;
                        added = true;
                        break;
                    }
                }

                if (!added && datas.Count < 50)
                {
                    datas.Add(node);
                }
            }

            var userFlag = new Dictionary<string, bool>();
            var scoreDic = new Dictionary<int, SongRankUserItemModel>();
            foreach (var data in datas)
            {
                // Only the first entry for each score is used; later entries with the same score
                // are skipped.
                if (scoreDic.ContainsKey(data.score))
                {
                    continue;
                }

                if (data.userList.Length > 0)
                {
                    // The user is chosen in order of preference: first the player's own uid, then
                    // any unused user with a non-empty headUrl, then any unused user.
                    var unUsed = data.userList.FirstOrDefault(u => !userFlag.ContainsKey(u.uid) && u.uid == userId);
                    if (unUsed == null)
                    {
                        foreach (var u in data.userList)
                        {
                            if (!userFlag.ContainsKey(u.uid) && u.headUrl != "")
                            {
                                unUsed = u;
                                break;
                            }
                        }
                    }

                    if (unUsed == null)
                    {
                        foreach (var u in data.userList)
                        {
                            if (!userFlag.ContainsKey(u.uid))
                            {
                                unUsed = u;
                                break;
                            }
                        }
                    }

                    if (unUsed == null)
                    {
                        // When every user in the entry is already taken, a random robot from the
                        // config is picked, with up to 10 retries to find an unused uid. Its uid,
                        // name and url then overwrite the entry's first user, which changes the
                        // response object itself.
                        var entities = _contexts.config.GetGroup(ConfigMatcher.Robot).GetEntities();
                        var user = entities[UnityEngine.Random.Range(0, entities.Length)];
                        var tryTime = 10;
                        while (userFlag.ContainsKey(user.robot.uid))
                        {
                            user = entities[UnityEngine.Random.Range(0, entities.Length)];
                            tryTime--;
                            if (tryTime == 0)
                            {
                                break;
                            }
                        }

                        foreach (var u in data.userList)
                        {
                            unUsed = u;
                            unUsed.uid = user.robot.uid;
                            unUsed.name = user.robot.name;
                            unUsed.headUrl = user.robot.url;
                            break;
                        }
                    }

                    if (unUsed != null)
                    {
                        // Recording the uid stops later scores from picking the same user again.
                        userFlag[unUsed.uid] = true;
                        scoreDic[data.score] = unUsed;
                    }
                }
            }

            // The first list stored for a song id is kept, and a later response for the same id is
            // discarded.
            if (!_songRankDic.ContainsKey(songId))
            {
                _songRankDic[songId] = new List<SongRankUserItemModel>();
                foreach (var kv in scoreDic)
                {
                    _songRankDic[songId].Add(kv.Value);
                }
            }

            // The success path decrements the counter here, while the failure path in
            // DownloadRankJsons does its own decrement.
            _loadingRankCounter--;
            if (_loadingRankCounter == 0)
            {
                SelectFirstTab();
            }
        }

        private void DownloadRankJsons()
        {
            // Sends one request per non-empty entry in _songIds. The counter is raised before each
            // request is sent.
            foreach (var songId in _songIds)
            {
                if (songId == "")
                {
                    continue;
                }

                _loadingRankCounter++;
                var userId = _contexts.userInfo.hasUserId ? _contexts.userInfo.userId.Id : "";
                if (string.IsNullOrEmpty(userId) && _contexts.userInfo.hasAnonymousUserId)
                {
                    userId = _contexts.userInfo.anonymousUserId.Id;
                }

                var dict = new Dictionary<string, string>()
                {
                    {"token", "YOUR_RANK_API_TOKEN"},
                    {"songId", songId}
                };
                // A response counts as a success only when the success flag is set, the code is
                // 200 and _entity is still set. Anything else shows the error image and decrements
                // the counter directly instead of through HandleResponse. songId and userId are
                // fresh on each iteration, so each callback keeps its own values.
                Network.Post("https://rank-api.example/ranks/ranks/song/list", dict, (response, code, sucess, url) =>
                {
                    if (sucess && code == 200 && _entity != null)
                    {
                        var result = System.Text.Encoding.UTF8.GetString(response);
                        HandleResponse(songId, userId, JsonUtility.FromJson<SongRankListModel>(result));
                        loadingAnim.gameObject.SetActive(false);
                    }
                    else
                    {
                        loadingAnim.gameObject.SetActive(false);
                        errorImg.gameObject.SetActive(true);
                        _loadingRankCounter--;
                        if (_loadingRankCounter == 0)
                        {
                            SelectFirstTab();
                        }
                    }
                });
            }
        }

        private void SelectFirstTab()
        {
            // _songIds is ordered by level, so the first entry that resolves to a song selects the
            // lowest available level. The break after the switch ends the loop at that first
            // match.
            foreach (var id in _songIds)
            {
                var se = _contexts.songLib.GetEntityWithSongId(id);
                if (se == null) continue;
                // A level outside 1 to 3 selects no tab but still ends the loop.
                switch (se.level.value)
                {
                    case 1:
                        OnTabEasy();
                        break;
                    case 2:
                        OnTabNorm();
                        break;
                    case 3:
                        OnTabHard();
                        break;
                }

                break;
            }
        }

        private void OnDestroy()
        {
            // Leftover row entities are only marked destroyed here, whereas RefreshList destroys
            // them directly.
            var oldSongRankListEntityList = _contexts.ui.GetEntities(UiMatcher.SongRankListItem).ToList();
            foreach (var entity in oldSongRankListEntityList) entity.isDestroyed = true;
        }

        public void OnClose()
        {
            ((UiEntity)_entity).isDestroyed = true;
        }

        /// <summary>
        /// Each tab handler resets all three tabs to tabSprite[0] and gives its own tab that
        /// level's sprite (1, 2 or 3). It then redraws the list for the _songIds entry at its level
        /// index.
        /// </summary>
        public void OnTabEasy()
        {
            Debug.Log("OnTabEasy");
            for (var i = 0; i < 3; i++)
            {
                tabButtons[i].GetComponent<Image>().overrideSprite = tabSprite[0];
            }

            tabButtons[0].GetComponent<Image>().overrideSprite = tabSprite[1];
            RefreshList(_songIds[0]);
        }

        public void OnTabNorm()
        {
            Debug.Log("OnTabNorm");
            for (var i = 0; i < 3; i++)
            {
                tabButtons[i].GetComponent<Image>().overrideSprite = tabSprite[0];
            }

            tabButtons[1].GetComponent<Image>().overrideSprite = tabSprite[2];
            RefreshList(_songIds[1]);
        }

        public void OnTabHard()
        {
            Debug.Log("OnTabHard");
            for (var i = 0; i < 3; i++)
            {
                tabButtons[i].GetComponent<Image>().overrideSprite = tabSprite[0];
            }

            tabButtons[2].GetComponent<Image>().overrideSprite = tabSprite[3];
            RefreshList(_songIds[2]);
        }
    }
}
