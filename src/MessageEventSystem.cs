/// <summary>
/// Forwards a UI entity's Message value to that entity's message listeners once a Message component
/// is added. Entities are collected from the ui context and rechecked at run time, and each
/// listener is called with the entity and the value.
/// </summary>
public sealed class MessageEventSystem : Entitas.ReactiveSystem<UiEntity> {
    private readonly System.Collections.Generic.List<IMessageListener> _listenerBuffer;
    public MessageEventSystem(Contexts contexts) : base((Entitas.IContext<UiEntity>)contexts.ui) {
        _listenerBuffer = new System.Collections.Generic.List<IMessageListener>();
    }
    protected override Entitas.ICollector<UiEntity> GetTrigger(Entitas.IContext<UiEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<UiEntity>(context, new Entitas.TriggerOnEvent<UiEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<UiEntity>(UiMatcher.Message)});
    }
    protected override bool Filter(UiEntity entity) {
        // Both the message and a listener component must still exist when the system runs;
        // otherwise the entity is skipped.
        return entity.hasMessage && entity.hasMessageListener;
    }
    protected override void Execute(System.Collections.Generic.List<UiEntity> entities) {
        foreach (UiEntity entity in entities) {
            MessageComponent component = entity.message;
            // The buffer is reused for every entity, so it is reset here to avoid calling earlier
            // entities' listeners again.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IMessageListener>)entity.messageListener.value);
            foreach (IMessageListener listener in _listenerBuffer) {
                listener.OnMessage(entity, component.value);
            }
        }
    }
}
