/*
 * Tells the listeners held in an input entity's own AdClosedListener list when that entity gets
 * AdClosed, passing the ad place id.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AdClosedEventSystem : ReactiveSystem<InputEntity> {

    readonly List<IAdClosedListener> _listenerBuffer;

    public AdClosedEventSystem(Contexts contexts) : base(contexts.input) {
        _listenerBuffer = new List<IAdClosedListener>();
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
        return context.CreateCollector(InputMatcher.AdClosed.Added());
    }

    protected override bool Filter(InputEntity entity) {
        return entity.hasAdClosed && entity.hasAdClosedListener;
    }

    protected override void Execute(List<InputEntity> entities) {
        foreach (var e in entities) {
            var component = e.adClosed;
            // The list is copied first so a listener can subscribe or unsubscribe inside
            // OnAdClosed without breaking this loop. A null listener list would make AddRange
            // throw.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.adClosedListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnAdClosed(e, component.adPlaceId);
            }
        }
    }
}
