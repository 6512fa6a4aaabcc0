/// <summary>
/// Hands a key entity's listeners the visible field of its KeyVisible component after that
/// component is added. Unlike the game-side visible event, this is a component with a value, so the
/// callback receives the entity together with that field.
/// </summary>
public sealed class KeyVisibleEventSystem : Entitas.ReactiveSystem<KeyEntity> {
    private readonly System.Collections.Generic.List<IKeyVisibleListener> _listenerBuffer;
    public KeyVisibleEventSystem(Contexts contexts) : base((Entitas.IContext<KeyEntity>)contexts.key) {
        _listenerBuffer = new System.Collections.Generic.List<IKeyVisibleListener>();
    }
    protected override Entitas.ICollector<KeyEntity> GetTrigger(Entitas.IContext<KeyEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<KeyEntity>(context, new Entitas.TriggerOnEvent<KeyEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<KeyEntity>(KeyMatcher.KeyVisible)});
    }
    protected override bool Filter(KeyEntity entity) {
        // Only entities that still hold KeyVisible and a listener component at run time are
        // dispatched.
        return entity.hasKeyVisible && entity.hasKeyVisibleListener;
    }
    protected override void Execute(System.Collections.Generic.List<KeyEntity> entities) {
        foreach (KeyEntity entity in entities) {
            KeyVisibleComponent component = entity.keyVisible;
            // Emptying the shared buffer keeps one entity's listeners from being reused for the
            // next entity.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IKeyVisibleListener>)entity.keyVisibleListener.value);
            foreach (IKeyVisibleListener listener in _listenerBuffer) {
                listener.OnKeyVisible(entity, component.visible);
            }
        }
    }
}
