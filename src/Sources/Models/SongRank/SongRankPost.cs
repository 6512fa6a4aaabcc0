/*
 * Request body for submitting a song result: token, song and user ids, stars and score, serialised
 * to JSON by ToString.
 */
using Sources.Models;
using Sources.Models.SongRank;

namespace Sources.Models.SongRank {
    public class SongRankPost {
        public string token;
        public string songId;
        public string userId;
        public int stars;
        public int score;

        public override string ToString() {
            return JsonUtils.ToJson(this);
        }
    }
}
