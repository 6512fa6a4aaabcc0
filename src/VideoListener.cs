/*
 * Drives the battle state from video player events and keeps playback in step with the game clock.
 * RegisterListeners stores the contexts in a static field and subscribes to the battle entity's
 * Video events. OnVideo and OnVideoRemoved copy the video id and seek target into battle-context
 * components or clear them. OnVideoStateChange maps player state codes to battle state changes.
 * OnApplicationPause pauses the video or seeks it again when the app goes to the background or
 * comes back.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Sources.Mono.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class VideoListener : MonoBehaviour, IEventListener, IVideoListener, IVideoRemovedListener
{
    private static Contexts _contexts;

    /// <summary>
    /// pState holds the integer code of a KYoutubeVideoState, and Convert.ToInt32 throws on text
    /// that is not a number. Codes that have no case below are ignored.
    /// </summary>
    void OnVideoStateChange(string pState) {
        int state = Convert.ToInt32(pState);
        Debug.Log(string.Format("VideoListener, onVideoStateChange, state={0}", (KYoutubeVideoState)state));
        BattleContext battleContext = _contexts.battle;
        BattleStateComponent.State curGameState = battleContext.battleState.state;
        switch ((KYoutubeVideoState)state) {
            case KYoutubeVideoState.KYoutubeVideoStateLoadSuccess:
                // The analytics event gets the First suffix only when the battle state is still
                // Loading.
                LogLoadVideoSuccess(curGameState == BattleStateComponent.State.Loading);
                _contexts.battle.isVideoLoadSuccess = true;
                _contexts.battle.ReplaceBattleState(BattleStateComponent.State.Ready);
                break;
            case KYoutubeVideoState.KYoutubeVideoStateLoadFailed:
                // Cancel ends the battle at Result, and retry seeks back to the song start through
                // VideoSeekTo.
                Action cancelAction = () => {
                    battleContext.ReplaceBattleState(BattleStateComponent.State.Result);
                };
                Action nextAction = () => {
                    _contexts.battle.ReplaceVideoSeekTo(Services.Battle.GetStartTime());
                };
                var messageBoxEntity = Contexts.sharedInstance.ui.CreateEntity();
                messageBoxEntity.ReplaceMsgBox(
                    "PROMPT",
                    "LoadingError",
                    "LoadAgain",
                    "CANCEL",
                    nextAction,
                    cancelAction
                );
                _contexts.ui.MsgBox(messageBoxEntity);
                break;
            case KYoutubeVideoState.KYoutubeVideoStateResume:
                battleContext.ReplaceBattleState(BattleStateComponent.State.Playing);
                break;
            case KYoutubeVideoState.KYoutubeVideoStateLoadBuffering:
                // The seek target adds GetStartTime to the current play time. For example, a start
                // of 12 s with 30 s played seeks to 42 s, where buffering stalled.
                if (curGameState == BattleStateComponent.State.Playing) {
                    battleContext.ReplaceBattleState(BattleStateComponent.State.Pause);
                    float curPlayTime = Services.Battle.GetCurTime();
                    _contexts.battle.ReplaceVideoSeekTo(curPlayTime + Services.Battle.GetStartTime());
                }
                break;
            case KYoutubeVideoState.KYoutubeVideoStatePaused:
                if (curGameState == BattleStateComponent.State.Playing) {
                    battleContext.ReplaceBattleState(BattleStateComponent.State.Pause);
                }
                break;
            case KYoutubeVideoState.KYoutubeVideoStateEnded:
                _contexts.battle.isVideoPlayEnd = true;
                break;
        }
    }

    /// <summary>
    /// Unity calls this with true when the app goes to the background and with false when it
    /// returns. It acts only when a simulator entity with a Video component exists.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (!Contexts.sharedInstance.battle.hasSimulator) {
            return;
        }

        BattleEntity battleEntity = Contexts.sharedInstance.battle.simulatorEntity;
        if (battleEntity == null || !battleEntity.hasVideo) {
            return;
        }
        BattleContext battleContext = Contexts.sharedInstance.battle;
        BattleStateComponent.State curGameState = battleContext.battleState.state;
        Debug.Log(string.Format("VideoListener, GameState={0}, isPaused={1}", curGameState, pauseStatus));
        if (pauseStatus && curGameState == BattleStateComponent.State.Playing) {
            battleContext.ReplaceBattleState(BattleStateComponent.State.Pause);
            YoutubePlayer.pauseVideo();
            // The clock moves back by up to one second, so the seek made on return lands slightly
            // before the point where play paused.
            RollbackPos();
        } else if (!pauseStatus && curGameState == BattleStateComponent.State.Pause) {
            float curPlayTime = Services.Battle.GetCurTime();
            _contexts.battle.ReplaceVideoSeekTo(Services.Battle.GetStartTime() + curPlayTime);
        } else if (!pauseStatus && curGameState == BattleStateComponent.State.Loading) {
            // just the seek when resume from a pause in loading state.
            var curPlayTime = Services.Battle.GetCurTime();
            _contexts.battle.ReplaceVideoSeekTo(Services.Battle.GetStartTime() + curPlayTime);
        }
    }

    public void OnVideo(BattleEntity entity, string youtubeId, float startTime)
    {
        Debug.Log(string.Format("VideoListener, OnVideo, youtubeId={0}, startTime={1}", youtubeId, startTime));
        // The start time becomes the first seek target at the same moment the video id is set.
        _contexts.battle.ReplaceVideoId(youtubeId);
        _contexts.battle.ReplaceVideoSeekTo(startTime);
    }

    public void OnVideoRemoved(BattleEntity entity)
    {
        Debug.Log("VideoListener, OnVideoRemoved");
        YoutubePlayer.stopVideo();
        _contexts.battle.RemoveVideoId();
        _contexts.battle.RemoveVideoSeekTo();
    }

    public void RegisterListeners(Contexts contexts, IEntity entity)
    {
        // The field is static, so the last registration sets the contexts that every instance and
        // LogLoadVideoSuccess use.
        _contexts = contexts;
        ((BattleEntity)entity).AddVideoListener(this);
        ((BattleEntity)entity).AddVideoRemovedListener(this);
    }

    void RollbackPos()
    {
        float curPlayTime = Services.Battle.GetCurTime();
        // The clamp keeps a non-negative time from dropping below zero: 0.4 s becomes 0, and 5 s
        // becomes 4 s.
        float rollbackTime = Math.Min(1f, curPlayTime);
        curPlayTime -= rollbackTime;
        Services.Battle.SetCurTime(curPlayTime);
    }

    static void LogLoadVideoSuccess(bool isFirst = false)
    {
        var eventDict = new Dictionary<string, object>();
        eventDict.Add("songId", _contexts.battle.playSongId.value);
        _contexts.analytics.LogEvent("DormezoLoadVideoSuccess" + (isFirst ? "First" : ""), eventDict);
    }
}
