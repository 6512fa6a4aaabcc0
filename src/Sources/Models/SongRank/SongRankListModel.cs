/*
 * Serializable response shapes for a song ranking, nested three deep. SongRankListModel holds a
 * code and an array of SongRankItemModel. Each of those holds an index, a score and an array of
 * SongRankUserItemModel entries, which carry rank, time, stars, score and profile strings. Every
 * class renders itself as JSON.
 */
using System;
using Sources.Models;
using Sources.Models.SongRank;

namespace Sources.Models.SongRank {
    [Serializable]
    public class SongRankUserItemModel {
        public int rank;
        public long time;
        public int stars;
        public int score;
        public string uid;
        public string headUrl;
        public string name;

        public override string ToString() {
            return JsonUtils.ToJson(this);
        }
    }

    [Serializable]
    public class SongRankItemModel {
        public int index;
        public int score;
        public SongRankUserItemModel[] userList;

        public override string ToString() {
            return JsonUtils.ToJson(this);
        }
    }

    [Serializable]
    public class SongRankListModel {
        public int code;
        public SongRankItemModel[] data;

        public override string ToString() {
            return JsonUtils.ToJson(this);
        }
    }
}
