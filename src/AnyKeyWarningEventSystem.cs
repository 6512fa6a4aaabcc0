/// <summary>
/// Announces key warnings in the key context: when an entity is flagged KeyWarning, every
/// AnyKeyWarning listener is called with that entity. The flag carries no data, so listeners get
/// only the entity and read anything further from it.
/// </summary>
public sealed class AnyKeyWarningEventSystem : Entitas.ReactiveSystem<KeyEntity> {

    readonly Entitas.IGroup<KeyEntity> _listeners;
    readonly System.Collections.Generic.List<KeyEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IAnyKeyWarningListener> _listenerBuffer;

    public AnyKeyWarningEventSystem(Contexts contexts) : base(contexts.key) {
        _listeners = contexts.key.GetGroup(KeyMatcher.AnyKeyWarningListener);
        _entityBuffer = new System.Collections.Generic.List<KeyEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IAnyKeyWarningListener>();
    }

    protected override Entitas.ICollector<KeyEntity> GetTrigger(Entitas.IContext<KeyEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(KeyMatcher.KeyWarning)
        );
    }

    protected override bool Filter(KeyEntity entity) {
        // A flag that is set and then cleared before this run leaves isKeyWarning false, so that
        // warning is never announced.
        return entity.isKeyWarning;
    }

    protected override void Execute(System.Collections.Generic.List<KeyEntity> entities) {
        foreach (var e in entities) {
            // The listener group is snapshotted again for each warned entity, which keeps
            // iteration stable even if callbacks change the set of listener entities.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyKeyWarningListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyKeyWarning(e);
                }
            }
        }
    }
}
