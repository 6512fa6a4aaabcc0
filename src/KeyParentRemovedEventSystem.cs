/// <summary>
/// Informs a key entity's removal listeners that its Parent component has gone. The entity is
/// collected when Parent is removed, and only the entity is passed on, because the parent value is
/// no longer available.
/// </summary>
public sealed class KeyParentRemovedEventSystem : Entitas.ReactiveSystem<KeyEntity> {
    private readonly System.Collections.Generic.List<IKeyParentRemovedListener> _listenerBuffer;
    public KeyParentRemovedEventSystem(Contexts contexts) : base((Entitas.IContext<KeyEntity>)contexts.key) {
        _listenerBuffer = new System.Collections.Generic.List<IKeyParentRemovedListener>();
    }
    protected override Entitas.ICollector<KeyEntity> GetTrigger(Entitas.IContext<KeyEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<KeyEntity>(context, new Entitas.TriggerOnEvent<KeyEntity>[]{Entitas.TriggerOnEventMatcherExtension.Removed<KeyEntity>(KeyMatcher.Parent)});
    }
    protected override bool Filter(KeyEntity entity) {
        // An entity that got its Parent back before the system ran fails this check and produces
        // no removal call.
        return !entity.hasParent && entity.hasKeyParentRemovedListener;
    }
    protected override void Execute(System.Collections.Generic.List<KeyEntity> entities) {
        foreach (KeyEntity entity in entities) {
            // The listeners are copied into the cleared buffer so that changes to the stored
            // collection made by a callback do not affect this loop.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IKeyParentRemovedListener>)entity.keyParentRemovedListener.value);
            foreach (IKeyParentRemovedListener listener in _listenerBuffer) {
                listener.OnParentRemoved(entity);
            }
        }
    }
}
