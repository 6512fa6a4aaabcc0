/*
 * Reacts to every change of the battle's state component and runs the side effects of the new
 * state: showing the HP panel once per song at its start, stopping audio or video on pause and
 * game over, and tearing down the simulator, pooled objects, cameras and canvases on result or
 * game end. On result it first saves the best score and stars for the song and credits stars and
 * coins through ResultData, then opens the result panel and logs an analytics report. On game end
 * it zeroes the camera depth, sets the state back to None and re-issues any fly-coin and fly-star
 * start values kept since a result.
 */
using Entitas;
using Sources.Mono.Utils;
using System;
using System.Collections.Generic;
using UnityEngine;

public class BattleStateChangeSystem : ReactiveSystem<BattleEntity>
{
    private Contexts _contexts;

    /// <summary>
    /// Passing the battle context to the base class makes the collector built in GetTrigger watch
    /// that context.
    /// </summary>
    public BattleStateChangeSystem(Contexts contexts) : base(contexts.battle)
    {
        _contexts = contexts;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        // The state is a single component on the battle context, so the switch below reads it
        // through the collected entity only while the context still holds it.
        if (!this._contexts.battle.hasBattleState)
        {
            return;
        }
        var entity = entities.SingleEntity();
        Debug.Log(string.Format("battleState ========= {0}", entity.battleState.state));

        switch (entity.battleState.state)
        {
            case BattleStateComponent.State.Ready:
                {
                    // 展示hp
                    var songRecord = this._contexts.songRecord.GetEntityWithSongRecord(this._contexts.battle.playSongId.value);
                    // The HP panel appears only for a song that has a record, has not shown it
                    // yet, and was played before or earned at least one star.
                    if (songRecord != null && !songRecord.songRecord.hasHpShowed && (songRecord.songRecord.hasPlayed || songRecord.songRecord.stars > 0))
                    {
                        // Only at the very start of the song (time zero or less), so a Ready state
                        // reached after a pause or revival does not pop the panel again.
                        if (Services.Battle.GetCurTime() <= 0)
                        {
                            this._contexts.ui.Popup("Ui/BattleUI/BattleHpPanel");

                            // Every field is copied back unchanged except the last, which is set
                            // to true so this song never shows the panel again.
                            songRecord.ReplaceSongRecord(songRecord.songRecord.songId, songRecord.songRecord.score, songRecord.songRecord.stars, songRecord.songRecord.isFavorited, songRecord.songRecord.isPurchased, songRecord.songRecord.hasPlayed, true);
                        }
                    }
                    break;
                }
            case BattleStateComponent.State.Pause:
                // Because of the else-if, the video is paused only when no audio component is
                // present.
                if (this._contexts.battle.simulatorEntity.hasAudioPlaying)
                {
                    this._contexts.battle.simulatorEntity.RemoveAudioPlaying();
                }
                else if (this._contexts.battle.simulatorEntity.hasVideo)
                {
                    YoutubePlayer.pauseVideo();
                }
                break;
            case BattleStateComponent.State.GameOver:
                if (this._contexts.battle.simulatorEntity.hasAudioPlaying)
                {
                    this._contexts.battle.simulatorEntity.RemoveAudioPlaying();
                }
                else if (this._contexts.battle.simulatorEntity.hasVideo)
                {
                    YoutubePlayer.pauseVideo();
                }

                // The rollback time is the current time capped at 1: a current time of 0.4 gives
                // 0.4, a current time of 12 gives 1.
                Services.Battle.SetRollbackTime(Math.Min(1, Services.Battle.GetCurTime()));
                break;
            case BattleStateComponent.State.Result:
                {
                    // Progress is read before ResultData and CleanSimulator run, and it stays 0
                    // when the duration is zero to avoid dividing by it; 30 of 120 seconds gives
                    // 0.25.
                    float songProgress = 0;
                    if (Services.Battle.GetSongDuration() > 0)
                    {
                        songProgress = Services.Battle.GetCurTime() / Services.Battle.GetSongDuration();
                    }

                    // 持久化数据
                    ResultData();
                    // 清理模拟器
                    CleanSimulator();
                    // 回收物体
                    ObjectPoolManager.Instance.ResetPool();
                    // 关闭背景相机
                    GameObjectCache.BackgroundCamera.enabled = false;
                    GameObjectCache.ForegroundCamera.enabled = false;
                    GameObjectCache.BackgroundCanvas.SetActive(false);
                    GameObjectCache.ForegroundCanvas.SetActive(false);
                    GameObjectCache.ActiveTrackGameObject(false);

                    this._contexts.ui.Popup("Ui/ResultUI/ResultPanel");
                    // The battle counter grows by one only on the result path; game end does not
                    // touch it.
                    this._contexts.userState.ReplaceBattleCounter(this._contexts.userState.battleCounter.value + 1);

                    // Each value that the battle context may lack falls back to an empty string or
                    // 0; speed_lv is the simulator's speed multiple plus one, so a multiple of 0
                    // reports 1.
                    var report = new Dictionary<string, object>
                    {
                        { "song_id", this._contexts.battle.hasPlaySongId ? this._contexts.battle.playSongId.value : "" },
                        { "stars", this._contexts.battle.hasStars ? this._contexts.battle.stars.value : 0 },
                        { "score", this._contexts.battle.hasScore ? this._contexts.battle.score.value : 0 },
                        { "revival_times", this._contexts.battle.hasBattleRevivalTimes ? this._contexts.battle.battleRevivalTimes.value : 0 },
                        { "add_hp_times", this._contexts.battle.hasMoreHp ? this._contexts.battle.moreHp.value : 0 },
                        { "speed_lv", this._contexts.battle.simulatorEntity.simulatorSpeedMultiple.value + 1 },
                        { "headset", DeviceUtils.getHeadsetType() },
                        { "lose_hp_count", this._contexts.battle.hasLoseHp ? this._contexts.battle.loseHp.value : 0 },
                        { "battle_progress", songProgress },
                    };
                    this._contexts.analytics.LogEvent("DormezoBattleResult", report);
                    break;
                }
            case BattleStateComponent.State.GameEnd:
                // Game end runs the same teardown as result but skips ResultData, the result panel
                // and the report.
                DeviceUtils.ResetResolution();

                // 清理模拟器
                CleanSimulator();
                // 回收物体
                ObjectPoolManager.Instance.ResetPool();
                // 关闭背景相机
                GameObjectCache.BackgroundCamera.enabled = false;
                GameObjectCache.ForegroundCamera.enabled = false;
                GameObjectCache.BackgroundCanvas.SetActive(false);
                GameObjectCache.ForegroundCanvas.SetActive(false);
                GameObjectCache.ActiveTrackGameObject(false);

                // Only the z of the main camera position is set to 0, keeping x and y; the Replace
                // call notifies systems of the change.
                var p = this._contexts.battle.mainCameraEntity.position;
                p.value.z = 0;
                this._contexts.battle.mainCameraEntity.ReplacePosition(p.value);
                // Replacing the state triggers this system again on a later run, where None falls
                // through to the default branch and does nothing.
                this._contexts.battle.ReplaceBattleState(BattleStateComponent.State.None);

                // 关闭界面
                this._contexts.ui.ClosePanels(1);
                // A value of -1 marks that no start value was recorded, so only a start value
                // saved by ResultData is sent again, now with the flag set to true.
                if (this._contexts.ui.flyCoinsEntity != null && this._contexts.ui.flyCoins.oriCoins != -1)
                {
                    this._contexts.ui.ReplaceFlyCoins(this._contexts.ui.flyCoins.oriCoins, true);
                }
                if (this._contexts.ui.flyStarsEntity != null && this._contexts.ui.flyStars.oriStars != -1)
                {
                    this._contexts.ui.ReplaceFlyStars(this._contexts.ui.flyStars.oriStars, true);
                }
                break;
            case BattleStateComponent.State.Loading:
                break;
            case BattleStateComponent.State.CD:
                break;
            case BattleStateComponent.State.Playing:
                break;
            default:
                break;
        }
    }

    protected override bool Filter(BattleEntity entity)
    {
        return entity.hasBattleState;
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleState);
    }

    /// <summary>
    /// Does nothing without a simulator; otherwise it strips audio and video, flags the simulator
    /// for destruction and ends the battle service.
    /// </summary>
    private void CleanSimulator()
    {
        if (!this._contexts.battle.hasSimulator)
        {
            return;
        }
        var simulator = this._contexts.battle.simulatorEntity;
        if (simulator.hasAudioPlaying)
        {
            simulator.RemoveAudioPlaying();
        }
        if (simulator.hasVideo)
        {
            simulator.RemoveVideo();
        }
        simulator.isDestroyed = true;
        Services.Battle.GameOver();
        // Every entity in the key context that has a key type is flagged for destruction, clearing
        // all keys the battle spawned.
        foreach (var item in this._contexts.key.GetGroup(KeyMatcher.KeyType))
        {
            item.isDestroyed = true;
        }
        // Leaving guide mode also turns off auto-play, which is set on the shared contexts
        // instance rather than the injected one.
        if (this._contexts.battle.isInGuide)
        {
            this._contexts.battle.isInGuide = false;
            Contexts.sharedInstance.battle.isAutoPlay = false;
        }
    }

    /// <summary>
    /// Persists the outcome only while a simulator exists, so the Result branch calls it before
    /// CleanSimulator.
    /// </summary>
    private void ResultData()
    {
        if (!this._contexts.battle.hasSimulator)
        {
            return;
        }
        this._contexts.userState.ReplaceTotalPlayTimes(this._contexts.userState.totalPlayTimes.value + 1);
        AnalyticeUtils.ReportUser_Set("total_play_times", this._contexts.userState.totalPlayTimes.value);
        var songId = this._contexts.battle.playSongId.value;
        var songRecord = this._contexts.songRecord.GetEntityWithSongRecord(songId);

        // The star total is captured before any change so it can become the starting value of the
        // star fly-in.
        var oriWalkingStarsValue = this._contexts.userState.totalStars.value;

        // 将数据持久化本地
        if (songRecord != null && songRecord.hasSongRecord)
        {
            var score = songRecord.songRecord.score;
            var stars = songRecord.songRecord.stars;
            var isFavorited = songRecord.songRecord.isFavorited;
            var isPurchased = songRecord.songRecord.isPurchased;
            var hasHpShowed = songRecord.songRecord.hasHpShowed;
            // A record keeps the best score and the best stars ever reached, never lowering either
            // one.
            if (this._contexts.battle.score.value > songRecord.songRecord.score)
            {
                score = this._contexts.battle.score.value;
            }
            if (this._contexts.battle.stars.value > songRecord.songRecord.stars)
            {
                stars = this._contexts.battle.stars.value;
                // 增加全局星星数
                var userState = this._contexts.userState.CreateEntity();
                // Only the gain over the old best is added: with a total of 10, an old best of 1
                // and 3 stars now, the new total is 10 + 3 - 1 = 12.
                var currStars = this._contexts.userState.totalStars.value + this._contexts.battle.stars.value - songRecord.songRecord.stars;
                userState.AddObtainStars(this._contexts.userState.totalStars.value, currStars);
            }
            // The played flag is always set to true here, while favourite, purchase and HP-shown
            // flags carry over.
            songRecord.ReplaceSongRecord(songId, score, stars, isFavorited, isPurchased, true, hasHpShowed);
        }
        else
        {
            // A first play creates the record from this battle's values with every flag false
            // except played.
            var score = this._contexts.battle.score.value;
            var stars = this._contexts.battle.stars.value;
            var isFavorited = false;
            var isPurchased = false;
            var hasHpShowed = false;
            var songRecordEntity = this._contexts.songRecord.CreateEntity();
            songRecordEntity.AddSongRecord(songId, score, stars, isFavorited, isPurchased, true, hasHpShowed);
            if (stars > 0)
            {
                // 增加全局星星数
                var userState = this._contexts.userState.CreateEntity();
                var currStars = this._contexts.userState.totalStars.value + stars;
                userState.AddObtainStars(this._contexts.userState.totalStars.value, currStars);
            }
        }

        int oriCoinValue = this._contexts.userState.coin.value;
        // 增加金币
        var currCoinValue = oriCoinValue + this._contexts.config.obtainCoinPerStar.value * this._contexts.battle.stars.value;
        // A VIP gets the extra coins a star that the result screen shows.
        if (this._contexts.billing.isVip)
        {
            currCoinValue += this._contexts.config.vipCoinAddition.value * this._contexts.battle.stars.value;
        }
        var coinEntity = this._contexts.userState.CreateEntity();
        coinEntity.AddObtainCoin(oriCoinValue, currCoinValue, CoinChangeWay.BattleReward);
        this._contexts.ui.ReplaceRefreshCoin(false);

        // The fly components are created with -1 when missing, so the checks below can read them
        // and store the start value.
        if (this._contexts.ui.flyCoinsEntity == null)
        {
            this._contexts.ui.ReplaceFlyCoins(-1, false);
        }
        // The start value is stored only while it is still -1, so after two results without a game
        // end the first result's value remains.
        if (this._contexts.ui.flyCoins.oriCoins == -1)
        {
            this._contexts.ui.ReplaceFlyCoins(oriCoinValue, false);
        }
        if (this._contexts.ui.flyStarsEntity == null)
        {
            this._contexts.ui.ReplaceFlyStars(-1, false);
        }
        if (this._contexts.ui.flyStars.oriStars == -1)
        {
            this._contexts.ui.ReplaceFlyStars(oriWalkingStarsValue, false);
        }
    }
}
