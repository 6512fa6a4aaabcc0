/// <summary>
/// Calls OnKeyRevival on a key entity's listeners when the KeyRevival flag is added to it. The flag
/// has no data, so only the entity is passed. Filter decides at run time whether the entity is
/// still eligible.
/// </summary>
public sealed class KeyRevivalEventSystem : Entitas.ReactiveSystem<KeyEntity> {
    private readonly System.Collections.Generic.List<IKeyRevivalListener> _listenerBuffer;
    public KeyRevivalEventSystem(Contexts contexts) : base((Entitas.IContext<KeyEntity>)contexts.key) {
        _listenerBuffer = new System.Collections.Generic.List<IKeyRevivalListener>();
    }
    protected override Entitas.ICollector<KeyEntity> GetTrigger(Entitas.IContext<KeyEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<KeyEntity>(context, new Entitas.TriggerOnEvent<KeyEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<KeyEntity>(KeyMatcher.KeyRevival)});
    }
    protected override bool Filter(KeyEntity entity) {
        // Skips entities whose flag was removed again before the run, as well as entities that
        // have no revival-listener component.
        return entity.isKeyRevival && entity.hasKeyRevivalListener;
    }
    protected override void Execute(System.Collections.Generic.List<KeyEntity> entities) {
        foreach (KeyEntity entity in entities) {
            // The reused buffer must be emptied here, or the previous entity's listeners would
            // receive this entity's event too.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IKeyRevivalListener>)entity.keyRevivalListener.value);
            foreach (IKeyRevivalListener listener in _listenerBuffer) {
                listener.OnKeyRevival(entity);
            }
        }
    }
}
