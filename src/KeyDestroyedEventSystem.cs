/// <summary>
/// Lets a key entity's listeners know that the Destroyed flag was set on it, passing just the
/// entity. Entities are gathered when the flag is added and filtered when the system runs, and one
/// listener buffer is reused for each dispatch.
/// </summary>
public sealed class KeyDestroyedEventSystem : Entitas.ReactiveSystem<KeyEntity> {
    private readonly System.Collections.Generic.List<IKeyDestroyedListener> _listenerBuffer;
    public KeyDestroyedEventSystem(Contexts contexts) : base((Entitas.IContext<KeyEntity>)contexts.key) {
        _listenerBuffer = new System.Collections.Generic.List<IKeyDestroyedListener>();
    }
    protected override Entitas.ICollector<KeyEntity> GetTrigger(Entitas.IContext<KeyEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<KeyEntity>(context, new Entitas.TriggerOnEvent<KeyEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<KeyEntity>(KeyMatcher.Destroyed)});
    }
    protected override bool Filter(KeyEntity entity) {
        // If the flag is removed again before the run, or the entity has no destroyed-listener
        // component, nothing is dispatched for it.
        return entity.isDestroyed && entity.hasKeyDestroyedListener;
    }
    protected override void Execute(System.Collections.Generic.List<KeyEntity> entities) {
        foreach (KeyEntity entity in entities) {
            // Reset per entity; iterating the copy shields this loop from callbacks that alter the
            // stored listeners.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IKeyDestroyedListener>)entity.keyDestroyedListener.value);
            foreach (IKeyDestroyedListener listener in _listenerBuffer) {
                listener.OnDestroyed(entity);
            }
        }
    }
}
