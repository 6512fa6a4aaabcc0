/// <summary>
/// Sends each GuideHandMoveX request in the key context to every subscribed listener. Road, X,
/// Duration and OnComplete are passed on unchanged from the component. Entities are collected when
/// the component is added, checked again by Filter, and dispatched in Execute. When several
/// listeners are registered, each receives the same OnComplete value.
/// </summary>
public sealed class AnyGuideHandMoveXEventSystem : Entitas.ReactiveSystem<KeyEntity> {

    readonly Entitas.IGroup<KeyEntity> _listeners;
    readonly System.Collections.Generic.List<KeyEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IAnyGuideHandMoveXListener> _listenerBuffer;

    public AnyGuideHandMoveXEventSystem(Contexts contexts) : base(contexts.key) {
        _listeners = contexts.key.GetGroup(KeyMatcher.AnyGuideHandMoveXListener);
        _entityBuffer = new System.Collections.Generic.List<KeyEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IAnyGuideHandMoveXListener>();
    }

    protected override Entitas.ICollector<KeyEntity> GetTrigger(Entitas.IContext<KeyEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(KeyMatcher.GuideHandMoveX)
        );
    }

    protected override bool Filter(KeyEntity entity) {
        return entity.hasGuideHandMoveX;
    }

    protected override void Execute(System.Collections.Generic.List<KeyEntity> entities) {
        foreach (var e in entities) {
            var component = e.guideHandMoveX;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // The listener collection is copied before iterating, so a callback can subscribe
                // or unsubscribe on this listener entity without disturbing this loop; such
                // changes apply from the next event.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyGuideHandMoveXListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyGuideHandMoveX(e, component.Road, component.X, component.Duration, component.OnComplete);
                }
            }
        }
    }
}
