/// <summary>
/// Notifies a key entity's listeners that its KeyVisible component was removed, passing only the
/// entity. It is the removal partner of the key visible event and reuses one listener buffer across
/// all collected entities.
/// </summary>
public sealed class KeyVisibleRemovedEventSystem : Entitas.ReactiveSystem<KeyEntity> {
    private readonly System.Collections.Generic.List<IKeyVisibleRemovedListener> _listenerBuffer;
    public KeyVisibleRemovedEventSystem(Contexts contexts) : base((Entitas.IContext<KeyEntity>)contexts.key) {
        _listenerBuffer = new System.Collections.Generic.List<IKeyVisibleRemovedListener>();
    }
    protected override Entitas.ICollector<KeyEntity> GetTrigger(Entitas.IContext<KeyEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<KeyEntity>(context, new Entitas.TriggerOnEvent<KeyEntity>[]{Entitas.TriggerOnEventMatcherExtension.Removed<KeyEntity>(KeyMatcher.KeyVisible)});
    }
    protected override bool Filter(KeyEntity entity) {
        // If KeyVisible was added back before the system runs, the entity fails this test and no
        // removal callback fires for it.
        return !entity.hasKeyVisible && entity.hasKeyVisibleRemovedListener;
    }
    protected override void Execute(System.Collections.Generic.List<KeyEntity> entities) {
        foreach (KeyEntity entity in entities) {
            // A cleared copy is iterated, so a callback that edits the stored listener collection
            // cannot disturb this loop.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IKeyVisibleRemovedListener>)entity.keyVisibleRemovedListener.value);
            foreach (IKeyVisibleRemovedListener listener in _listenerBuffer) {
                listener.OnKeyVisibleRemoved(entity);
            }
        }
    }
}
