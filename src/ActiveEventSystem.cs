/*
 * Notifies the listeners stored on a key entity when that same entity's Active component is added,
 * passing the entity and its value.
 */
using System.Collections.Generic;
using Entitas;

public sealed class ActiveEventSystem : ReactiveSystem<KeyEntity> {

    readonly List<IActiveListener> _listenerBuffer;

    public ActiveEventSystem(Contexts contexts) : base(contexts.key) {
        _listenerBuffer = new List<IActiveListener>();
    }

    protected override ICollector<KeyEntity> GetTrigger(IContext<KeyEntity> context) {
        return context.CreateCollector(KeyMatcher.Active.Added());
    }

    /// <summary>
    /// Entities without an ActiveListener component are skipped, as are collected entities that
    /// lost Active before Execute ran.
    /// </summary>
    protected override bool Filter(KeyEntity entity) {
        return entity.hasActive && entity.hasActiveListener;
    }

    protected override void Execute(List<KeyEntity> entities) {
        foreach (var e in entities) {
            var component = e.active;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.activeListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnActive(e, component.value);
            }
        }
    }
}
