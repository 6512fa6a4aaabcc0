/*
 * Serializable song-list record with an id, a songs string, and int price, unlock and isvip
 * values; ToString prints it as JSON.
 */
using System;
using Sources.Models;

namespace Sources.Models.SongList {
    [Serializable]
    public class SongListItemModel {
        public string id;
        public string songs;
        public int price;
        public int unlock;
        public int isvip;

        public override string ToString() {
            return JsonUtils.ToJson(this);
        }
    }
}
