/*
 * Starts guide mode when the battle context's InGuide flag is set, which PrepareBattle does for
 * songs with guide keys. It turns on auto play, sets up the guide hands and opens the guide mask
 * popup with no parameters.
 */
using System.Collections.Generic;
using Entitas;
using Sources.Mono.Utils;
using UnityEngine;

public class GuideSystem : ReactiveSystem<BattleEntity>
{
    private Contexts _contexts;

    public GuideSystem(Contexts contexts) : base(contexts.battle)
    {
        _contexts = contexts;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        Contexts.sharedInstance.battle.isAutoPlay = true;
        GuideHand.InitHands();
        _contexts.ui.Popup("Ui/GuideUI/GuideMaskPanel", null);
    }

    protected override bool Filter(BattleEntity entity)
    {
        // The collector also fires when the flag is removed, and this check keeps only the set
        // case.
        return entity.isInGuide;
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.InGuide);
    }
}
