/*
 * Handles the buttons of a video-load error panel: cancel ends the battle, going to results if
 * playback had advanced, and confirm asks the battle context to seek.
 */
using static Services;
using UnityEngine;

namespace Sources.Mono.Views.Ui.LoadVideo
{
    public class LoadVideoErrorPanel : UnityGameView
    {
        public override void RefreshView(Contexts contexts, Entitas.IEntity entity)
        {
        }

        public void OnCancel()
        {
            if (Battle.GetCurTime() > 0)
            {
                _contexts.battle.ReplaceBattleState(BattleStateComponent.State.Result);
            }
            else
            {
                _contexts.battle.ReplaceBattleState(BattleStateComponent.State.GameEnd);
            }
        }

        public void OnConfirm()
        {
            var videoTime = Battle.GetCurTime();
            // The seek target is absolute: the battle start time plus the elapsed playback time.
            var resultTime = Battle.GetStartTime() + videoTime;
            _contexts.battle.ReplaceVideoSeekTo(resultTime);
        }
    }
}
