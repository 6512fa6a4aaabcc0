/// <summary>
/// Forwards each GuideHandMove request in the key context to every subscribed listener, with the
/// moving entity and its Road, DestPos and Duration. The collector gathers entities that gained the
/// component, Filter keeps those that still hold it, and Execute sends each one to all listener
/// entities in the group.
/// </summary>
public sealed class AnyGuideHandMoveEventSystem : Entitas.ReactiveSystem<KeyEntity> {

    readonly Entitas.IGroup<KeyEntity> _listeners;
    readonly System.Collections.Generic.List<KeyEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IAnyGuideHandMoveListener> _listenerBuffer;

    public AnyGuideHandMoveEventSystem(Contexts contexts) : base(contexts.key) {
        _listeners = contexts.key.GetGroup(KeyMatcher.AnyGuideHandMoveListener);
        _entityBuffer = new System.Collections.Generic.List<KeyEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IAnyGuideHandMoveListener>();
    }

    protected override Entitas.ICollector<KeyEntity> GetTrigger(Entitas.IContext<KeyEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(KeyMatcher.GuideHandMove)
        );
    }

    protected override bool Filter(KeyEntity entity) {
        return entity.hasGuideHandMove;
    }

    protected override void Execute(System.Collections.Generic.List<KeyEntity> entities) {
        foreach (var e in entities) {
            var component = e.guideHandMove;
            // The reused buffer is refilled with a fresh snapshot for each event entity. A
            // callback that adds or removes listener entities therefore cannot break this loop,
            // and such changes apply from the next event entity.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyGuideHandMoveListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyGuideHandMove(e, component.Road, component.DestPos, component.Duration);
                }
            }
        }
    }
}
