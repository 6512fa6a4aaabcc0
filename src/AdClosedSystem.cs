/*
 * Reacts to ad-closed input entities by marking each collected one destroyed and dispatching an
 * AdCloseSignal with the placement id of the first entity in the batch. Closing the
 * "PlaySongInterAd" placement also resets the user's battle counter to zero.
 */
using System.Collections.Generic;
using deVoid.Utils;
using Entitas;
using Sources.Mono.Utils;

public class AdClosedSystem : ReactiveSystem<InputEntity>
{
    Contexts _contexts;

    public AdClosedSystem(Contexts contexts) : base(contexts.input)
    {
        _contexts = contexts;
    }

    protected override bool Filter(InputEntity entity)
    {
        return entity.hasAdClosed;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(
            InputMatcher.AnyOf(InputMatcher.AdClosed)
        );
    }

    protected override void Execute(List<InputEntity> entities)
    {
        foreach (var e in entities)
        {
            e.isDestroyed = true;
        }

        // Only the first entity's placement is handled when several close in one frame.
        var entity = entities[0];
        var adPlaceId = entity.adClosed.adPlaceId;

        Signals.Get<AdCloseSignal>().Dispatch(adPlaceId);

        if (adPlaceId == "PlaySongInterAd")
        {
            _contexts.userState.ReplaceBattleCounter(0);
        }
    }
}
