/*
 * Serializable record for one song-library entry. It holds string fields such as mp3, json,
 * youtubeId and two picture strings, int life and level values, and speed and percent kept as
 * text. ToString renders it as JSON via JsonUtils.
 */
using System;
using Sources.Models;

namespace Sources.Models.SongLib {
    [Serializable]
    public class SongLibItemModel {
        public string name;
        public string author;
        public string trial;
        public string mp3;
        public string json;
        public string id;
        public string youtubeId;
        public int life;
        public string percent;
        public int level;
        public string picture1;
        public string picture2;
        public string speed;
        public string type;
        
        public string guideKeys;

        public override string ToString() {
            return JsonUtils.ToJson(this);
        }
    }
}
