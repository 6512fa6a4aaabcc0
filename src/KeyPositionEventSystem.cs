/// <summary>
/// Passes the Position value of a key entity to its position listeners after a Position component
/// is added. Because Entitas keeps each collected entity once per run, several changes before a run
/// yield a single call per listener, carrying the value read at dispatch time.
/// </summary>
public sealed class KeyPositionEventSystem : Entitas.ReactiveSystem<KeyEntity> {
    private readonly System.Collections.Generic.List<IKeyPositionListener> _listenerBuffer;
    public KeyPositionEventSystem(Contexts contexts) : base((Entitas.IContext<KeyEntity>)contexts.key) {
        _listenerBuffer = new System.Collections.Generic.List<IKeyPositionListener>();
    }
    protected override Entitas.ICollector<KeyEntity> GetTrigger(Entitas.IContext<KeyEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<KeyEntity>(context, new Entitas.TriggerOnEvent<KeyEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<KeyEntity>(KeyMatcher.Position)});
    }
    protected override bool Filter(KeyEntity entity) {
        // The position is read only after this check confirms the entity still has a Position and
        // a listener component.
        return entity.hasPosition && entity.hasKeyPositionListener;
    }
    protected override void Execute(System.Collections.Generic.List<KeyEntity> entities) {
        foreach (KeyEntity entity in entities) {
            PositionComponent component = entity.position;
            // The shared buffer is cleared for each entity, so each callback round reaches only
            // that entity's own listeners.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IKeyPositionListener>)entity.keyPositionListener.value);
            foreach (IKeyPositionListener listener in _listenerBuffer) {
                listener.OnPosition(entity, component.value);
            }
        }
    }
}
