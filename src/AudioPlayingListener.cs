/*
 * Unity component that drives the battle AudioSource from Entitas events and from app pause. When
 * the entity gains the audio-playing component, the source seeks to the given time plus the battle
 * service's start time and plays; when the component is removed, the source pauses. If the app
 * pauses while the state is Playing, the battle clock moves back, the state becomes Pause, the
 * audio stops and the audio-playing component is removed. When the app resumes from Pause, the
 * state goes to Ready rather than straight back to Playing.
 */
using System;
using Entitas;
using UnityEngine;

public class AudioPlayingListener : MonoBehaviour,
    IEventListener,
    IAudioPlayingListener,
    IAudioPlayingRemovedListener
{
    /// <summary>
    /// Static field, so it holds the contexts from the most recent RegisterListeners call across
    /// all instances. OnApplicationPause reads it.
    /// </summary>
    private static Contexts _contexts;

    public void OnAudioPlaying(BattleEntity entity, float time)
    {
        float pauseSeconds = Services.Battle.GetStartTime();
        var audioSource = GetComponent<AudioSource>();
        audioSource.time = time + pauseSeconds;
        audioSource.Play();
    }

    public void OnAudioPlayingRemoved(BattleEntity entity)
    {
        GetComponent<AudioSource>().Pause();
    }

    public void RegisterListeners(Contexts contexts, IEntity entity)
    {
        _contexts = contexts;
        ((BattleEntity)entity).AddAudioPlayingListener(this);
        ((BattleEntity)entity).AddAudioPlayingRemovedListener(this);
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // Returns early when there is no simulator, or when the simulator has no audio, so a pause
        // outside a battle changes nothing.
        BattleContext battleContext = Contexts.sharedInstance.battle;
        if (!battleContext.hasSimulator)
        {
            return;
        }
        BattleEntity simulatorEntity = battleContext.simulatorEntity;
        if (simulatorEntity == null || !simulatorEntity.hasAudio)
        {
            return;
        }

        BattleStateComponent.State gameState = battleContext.battleState.state;
        Debug.Log($"AudioPlayingListener, GameState={gameState}, isPaused={pauseStatus}");

        if (pauseStatus)
        {
            if (gameState == BattleStateComponent.State.Playing)
            {
                RollbackPos();
                battleContext.ReplaceBattleState(BattleStateComponent.State.Pause);
                GetComponent<AudioSource>().Pause();
                if (_contexts.battle.simulatorEntity.hasAudioPlaying)
                {
                    _contexts.battle.simulatorEntity.RemoveAudioPlaying();
                }
            }
        }
        else
        {
            if (gameState == BattleStateComponent.State.Pause)
            {
                battleContext.ReplaceBattleState(BattleStateComponent.State.Ready);
            }
        }
    }

    void RollbackPos()
    {
        float curTime = Services.Battle.GetCurTime();
        // The rollback is clamped to the current time, so the position never goes below zero. At
        // curTime 0.4 with RollbackTime 1, the new time is 0; at 5.0 it is 4.0.
        float t = Math.Min(Constants.RollbackTime, curTime);
        float pos = curTime - t;
        Services.Battle.SetCurTime(pos);
    }
}
