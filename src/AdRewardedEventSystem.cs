/*
 * Calls each subscriber stored on an input entity when that entity gains AdRewarded, handing over
 * the entity and the ad place id.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AdRewardedEventSystem : ReactiveSystem<InputEntity> {

    readonly List<IAdRewardedListener> _listenerBuffer;

    public AdRewardedEventSystem(Contexts contexts) : base(contexts.input) {
        _listenerBuffer = new List<IAdRewardedListener>();
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
        return context.CreateCollector(InputMatcher.AdRewarded.Added());
    }

    /// <summary>
    /// Both components are checked again because an entity collected earlier may have lost
    /// AdRewarded since, or may never have had a listener list.
    /// </summary>
    protected override bool Filter(InputEntity entity) {
        return entity.hasAdRewarded && entity.hasAdRewardedListener;
    }

    protected override void Execute(List<InputEntity> entities) {
        foreach (var e in entities) {
            var component = e.adRewarded;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.adRewardedListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnAdRewarded(e, component.adPlaceId);
            }
        }
    }
}
