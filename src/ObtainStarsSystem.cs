/*
 * Applies star total changes from ObtainStars entities. It finds song list items whose unlock
 * threshold falls in the newly reached range, creates a blank SongRecord for each of their songs
 * that has none, and stores the new total. It then passes the unlocked item indices and both
 * totals to the Ui NewSongs component.
 */
using System.Collections.Generic;
using Entitas;

public class ObtainStarsSystem : ReactiveSystem<UserStateEntity> {
    private readonly Contexts _contexts;

    public ObtainStarsSystem(Contexts contexts) : base(contexts.userState) {
        this._contexts = contexts;
    }

    protected override ICollector<UserStateEntity> GetTrigger(IContext<UserStateEntity> context) {
        return context.CreateCollector(UserStateMatcher.ObtainStars);
    }

    protected override bool Filter(UserStateEntity entity) {
        return entity.hasObtainStars;
    }

    protected override void Execute(List<UserStateEntity> entities) {
        foreach (var e in entities) {
            e.isDestroyed = true;
            var oriStarsCount = e.obtainStars.oriStarsCount;
            var nowStarsCount = e.obtainStars.nowStarsCount;
            var list = new List<int>();
            foreach (var item in _contexts.songList.GetGroup(SongListMatcher.SongListItem)) {
                // The range is (ori, now]: going from 10 to 15 stars unlocks items needing 11
                // through 15, but not one needing 10, which was already reached.
                if (item.songListItem.unlockStars >= (oriStarsCount + 1)
                    && item.songListItem.unlockStars <= nowStarsCount) {
                    list.Add(item.songListItem.index);
                    foreach (var s in item.songListItem.songs) {
                        // An existing record is kept as it is rather than duplicated.
                        var songRecord = _contexts.songRecord.GetEntityWithSongRecord(s.ToString());
                        if (songRecord == null) {
                            songRecord = _contexts.songRecord.CreateEntity();
                            songRecord.ReplaceSongRecord(s.ToString(), 0, 0, false, false, false, false);
                        }
                    }
                }
            }

            _contexts.userState.ReplaceTotalStars(nowStarsCount);
            AnalyticeUtils.ReportUser_Set("latest_stars", nowStarsCount);
            // This runs once per request entity, so when one batch holds several requests, only
            // the last one's list remains.
            _contexts.ui.ReplaceNewSongs(list, oriStarsCount, nowStarsCount);
        }
    }
}
