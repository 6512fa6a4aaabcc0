/*
 * Ends a playing battle by time. Each frame while the state is Playing, it compares the battle
 * service's current time with an end time, plays the success animation once on reaching it, and
 * switches to Result a fixed delay later. Leaving Playing rearms the animation flag.
 */
using Entitas;
using Sources;
using Sources.Mono.Utils;
using UnityEngine;

public class CheckBattleOverSystem : IExecuteSystem
{
    private Contexts _contexts;
    private bool _isPlayAnim;
    private float _tailTime;
    private float _delayTime;

    public CheckBattleOverSystem(Contexts contexts)
    {
        _contexts = contexts;
        _isPlayAnim = false;
        _tailTime = 1f;
        _delayTime = 5.5f;
    }

    public void Execute()
    {
        if (!_contexts.battle.hasBattleState)
        {
            return;
        }
        if (_contexts.battle.battleState.state != BattleStateComponent.State.Playing)
        {
            _isPlayAnim = false;
            return;
        }
        // The end is the earlier of song duration plus 3 and the battle end time, plus the 1 tail.
        // For example, 120 and 118.5 give 119.5, so the animation plays at 119.5 and Result comes
        // at 125.
        var endTime = Mathf.Min(Services.Battle.GetSongDuration() + 3, _contexts.battle.endTime.value) + _tailTime;
        // The Result check comes first, so a time that jumps past both thresholds skips the
        // animation.
        if (Services.Battle.GetCurTime() >= endTime + _delayTime)
        {
            _contexts.battle.ReplaceBattleState(BattleStateComponent.State.Result);
        }
        else if (Services.Battle.GetCurTime() >= endTime && !_isPlayAnim)
        {
            AnimationPlayer.PlaySuccessfulAnim();
            _isPlayAnim = true;
        }
    }
}
