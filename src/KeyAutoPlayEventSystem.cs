/// <summary>
/// Calls OnKeyAutoPlay on a key entity's own listeners when the KeyAutoPlay flag is set on it. The
/// flag has no value, so only the entity is handed on. Collection happens on the add, while
/// eligibility is rechecked by Filter at run time.
/// </summary>
public sealed class KeyAutoPlayEventSystem : Entitas.ReactiveSystem<KeyEntity> {
    private readonly System.Collections.Generic.List<IKeyAutoPlayListener> _listenerBuffer;
    public KeyAutoPlayEventSystem(Contexts contexts) : base((Entitas.IContext<KeyEntity>)contexts.key) {
        _listenerBuffer = new System.Collections.Generic.List<IKeyAutoPlayListener>();
    }
    protected override Entitas.ICollector<KeyEntity> GetTrigger(Entitas.IContext<KeyEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<KeyEntity>(context, new Entitas.TriggerOnEvent<KeyEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<KeyEntity>(KeyMatcher.KeyAutoPlay)});
    }
    protected override bool Filter(KeyEntity entity) {
        // Both the flag and the listener component must still be present when the system runs, or
        // the entity is skipped silently.
        return entity.isKeyAutoPlay && entity.hasKeyAutoPlayListener;
    }
    protected override void Execute(System.Collections.Generic.List<KeyEntity> entities) {
        foreach (KeyEntity entity in entities) {
            // The buffer is shared across entities and is cleared so only this entity's listeners
            // are called.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IKeyAutoPlayListener>)entity.keyAutoPlayListener.value);
            foreach (IKeyAutoPlayListener listener in _listenerBuffer) {
                listener.OnKeyAutoPlay(entity);
            }
        }
    }
}
