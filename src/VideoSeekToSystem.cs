/*
 * Loads the song's YouTube video at a requested time whenever a VideoSeekTo component is added to
 * a battle entity. Before calling the player, it resets the three video load flags to a loading
 * state. It then logs an analytics event whose name marks the first load of a battle.
 */
using System.Collections.Generic;
using Entitas;
using Sources.Mono.Utils;
using UnityEngine;

public class VideoSeekToSystem: ReactiveSystem<BattleEntity>
{
    private Contexts _contexts;
    public VideoSeekToSystem(Contexts contexts) : base(contexts.battle)
    {
        _contexts = contexts;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        // Without a VideoId there is nothing to load, and the request is ignored.
        if(!_contexts.battle.hasVideoId) {
            return;
        }
        var battle = entities.SingleEntity();
        var youtubeId = _contexts.battle.videoId.YoutubeID;
        var seekTo = battle.videoSeekTo.Time;
        Debug.Log($"VideoSeekToSystem, video seekTo={seekTo}");

        _contexts.battle.isVideoLoading = true;
        _contexts.battle.isVideoLoadSuccess = false;
        _contexts.battle.isVideoLoadTimeout = false;
        YoutubePlayer.loadWithVideoId(youtubeId, seekTo);

        // A seek while the battle state is still Loading counts as the first load, which adds the
        // suffix First to the event name.
        LogLoadVideo(_contexts.battle.battleState.state == BattleStateComponent.State.Loading);
    }

    protected override bool Filter(BattleEntity entity)
    {
        return entity.hasVideoSeekTo;
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.VideoSeekTo.Added());
    }

    private void LogLoadVideo(bool isFirst = false) {
        var eventData = new Dictionary<string, dynamic>();
        eventData.Add("songId", _contexts.battle.playSongId.value);
        _contexts.analytics.LogEvent("DormezoLoadVideo" + (isFirst ? "First" : ""), eventData);
    }
}
