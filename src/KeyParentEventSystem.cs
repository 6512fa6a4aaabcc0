/// <summary>
/// Sends a key entity's parent listeners the entity and its Parent value after a Parent component
/// is added. It mirrors the game-side parent event but works on the key context, with its own
/// listener component and matcher.
/// </summary>
public sealed class KeyParentEventSystem : Entitas.ReactiveSystem<KeyEntity> {
    private readonly System.Collections.Generic.List<IKeyParentListener> _listenerBuffer;
    public KeyParentEventSystem(Contexts contexts) : base((Entitas.IContext<KeyEntity>)contexts.key) {
        _listenerBuffer = new System.Collections.Generic.List<IKeyParentListener>();
    }
    protected override Entitas.ICollector<KeyEntity> GetTrigger(Entitas.IContext<KeyEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<KeyEntity>(context, new Entitas.TriggerOnEvent<KeyEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<KeyEntity>(KeyMatcher.Parent)});
    }
    protected override bool Filter(KeyEntity entity) {
        // Rechecked when the system runs: a Parent removed again before then, or a missing
        // listener component, means no call is made.
        return entity.hasParent && entity.hasKeyParentListener;
    }
    protected override void Execute(System.Collections.Generic.List<KeyEntity> entities) {
        foreach (KeyEntity entity in entities) {
            ParentComponent component = entity.parent;
            // Without this reset the reused buffer would still contain the listeners of the
            // previous entity and call them a second time.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IKeyParentListener>)entity.keyParentListener.value);
            foreach (IKeyParentListener listener in _listenerBuffer) {
                listener.OnParent(entity, component.value);
            }
        }
    }
}
