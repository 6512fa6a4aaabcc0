/*
 * Serializable response shape for a result ranking. ResultRankListModel carries an int code and a
 * ResultRankGroupModel, whose hight and low arrays each hold SongRankItemModel entries. Both
 * classes print themselves as JSON.
 */
using System;
using Sources.Models;
using Sources.Models.SongRank;

namespace Sources.Models.SongRank {
    [Serializable]
    public class ResultRankGroupModel {
        public SongRankItemModel[] hight;
        public SongRankItemModel[] low;
    
        public override string ToString() {
            return JsonUtils.ToJson(this);
        }
    }

    [Serializable]
    public class ResultRankListModel {
        public int code;
        public ResultRankGroupModel data;
    
        public override string ToString() {
            return JsonUtils.ToJson(this);
        }
    }
}
