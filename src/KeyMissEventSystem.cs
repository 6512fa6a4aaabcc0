/// <summary>
/// Calls each of a key entity's miss listeners once after the KeyMiss flag is added to it. The flag
/// carries no payload, so the callback gets only the entity. One buffer of listeners is reused from
/// one entity to the next.
/// </summary>
public sealed class KeyMissEventSystem : Entitas.ReactiveSystem<KeyEntity> {
    private readonly System.Collections.Generic.List<IKeyMissListener> _listenerBuffer;
    public KeyMissEventSystem(Contexts contexts) : base((Entitas.IContext<KeyEntity>)contexts.key) {
        _listenerBuffer = new System.Collections.Generic.List<IKeyMissListener>();
    }
    protected override Entitas.ICollector<KeyEntity> GetTrigger(Entitas.IContext<KeyEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<KeyEntity>(context, new Entitas.TriggerOnEvent<KeyEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<KeyEntity>(KeyMatcher.KeyMiss)});
    }
    protected override bool Filter(KeyEntity entity) {
        // The flag is re-read at execution time, so an entity flagged and unflagged again before
        // the run is not reported.
        return entity.isKeyMiss && entity.hasKeyMissListener;
    }
    protected override void Execute(System.Collections.Generic.List<KeyEntity> entities) {
        foreach (KeyEntity entity in entities) {
            // Clearing is required because the same buffer served the previous entity in this
            // loop.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IKeyMissListener>)entity.keyMissListener.value);
            foreach (IKeyMissListener listener in _listenerBuffer) {
                listener.OnKeyMiss(entity);
            }
        }
    }
}
