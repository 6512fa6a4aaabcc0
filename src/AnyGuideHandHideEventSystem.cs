/// <summary>
/// Passes each GuideHandHide request in the key context, with its Roads and KeyIndex, to all
/// objects subscribed through AnyGuideHandHideListener components. Entities that gained the
/// component are collected between runs, then checked again by Filter. Execute walks listener
/// entities in group order and each one's listeners in list order, calling OnAnyGuideHandHide for
/// every pair.
/// </summary>
public sealed class AnyGuideHandHideEventSystem : Entitas.ReactiveSystem<KeyEntity> {

    readonly Entitas.IGroup<KeyEntity> _listeners;
    readonly System.Collections.Generic.List<KeyEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IAnyGuideHandHideListener> _listenerBuffer;

    public AnyGuideHandHideEventSystem(Contexts contexts) : base(contexts.key) {
        _listeners = contexts.key.GetGroup(KeyMatcher.AnyGuideHandHideListener);
        _entityBuffer = new System.Collections.Generic.List<KeyEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IAnyGuideHandHideListener>();
    }

    protected override Entitas.ICollector<KeyEntity> GetTrigger(Entitas.IContext<KeyEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(KeyMatcher.GuideHandHide)
        );
    }

    /// <summary>
    /// The check runs again at dispatch time because the component may have been removed after
    /// collection; entities that lost it are skipped entirely.
    /// </summary>
    protected override bool Filter(KeyEntity entity) {
        return entity.hasGuideHandHide;
    }

    protected override void Execute(System.Collections.Generic.List<KeyEntity> entities) {
        foreach (var e in entities) {
            var component = e.guideHandHide;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyGuideHandHideListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyGuideHandHide(e, component.Roads, component.KeyIndex);
                }
            }
        }
    }
}
