/// <summary>
/// Notifies all AnyKeyTouched listeners whenever a key-context entity gains a KeyTouched component,
/// passing that component's value. Touched entities are collected between runs. Filter skips those
/// whose component has since been removed, and Execute fans each touch out to every listener of
/// every listener entity.
/// </summary>
public sealed class AnyKeyTouchedEventSystem : Entitas.ReactiveSystem<KeyEntity> {

    readonly Entitas.IGroup<KeyEntity> _listeners;
    readonly System.Collections.Generic.List<KeyEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IAnyKeyTouchedListener> _listenerBuffer;

    public AnyKeyTouchedEventSystem(Contexts contexts) : base(contexts.key) {
        _listeners = contexts.key.GetGroup(KeyMatcher.AnyKeyTouchedListener);
        _entityBuffer = new System.Collections.Generic.List<KeyEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IAnyKeyTouchedListener>();
    }

    protected override Entitas.ICollector<KeyEntity> GetTrigger(Entitas.IContext<KeyEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(KeyMatcher.KeyTouched)
        );
    }

    protected override bool Filter(KeyEntity entity) {
        return entity.hasKeyTouched;
    }

    protected override void Execute(System.Collections.Generic.List<KeyEntity> entities) {
        foreach (var e in entities) {
            var component = e.keyTouched;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyKeyTouchedListener.value);
                // Every listener of every listener entity hears the same touch, so N listener
                // entities with M listeners each make N×M calls per touched entity; for example, 2
                // and 3 give 6 calls.
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyKeyTouched(e, component.value);
                }
            }
        }
    }
}
