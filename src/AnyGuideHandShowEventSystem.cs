/// <summary>
/// Passes each GuideHandShow request in the key context, with its Roads and KeyIndex, to all
/// AnyGuideHandShow listeners. Collection happens as the component is added. Filter confirms it is
/// still present, and Execute calls every listener of every listener entity with the same component
/// values.
/// </summary>
public sealed class AnyGuideHandShowEventSystem : Entitas.ReactiveSystem<KeyEntity> {

    readonly Entitas.IGroup<KeyEntity> _listeners;
    readonly System.Collections.Generic.List<KeyEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IAnyGuideHandShowListener> _listenerBuffer;

    public AnyGuideHandShowEventSystem(Contexts contexts) : base(contexts.key) {
        _listeners = contexts.key.GetGroup(KeyMatcher.AnyGuideHandShowListener);
        _entityBuffer = new System.Collections.Generic.List<KeyEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IAnyGuideHandShowListener>();
    }

    /// <summary>
    /// An Added trigger also fires when the component is replaced on an entity that already has it,
    /// so showing again with new Roads or KeyIndex is dispatched too.
    /// </summary>
    protected override Entitas.ICollector<KeyEntity> GetTrigger(Entitas.IContext<KeyEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(KeyMatcher.GuideHandShow)
        );
    }

    protected override bool Filter(KeyEntity entity) {
        return entity.hasGuideHandShow;
    }

    protected override void Execute(System.Collections.Generic.List<KeyEntity> entities) {
        foreach (var e in entities) {
            var component = e.guideHandShow;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyGuideHandShowListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyGuideHandShow(e, component.Roads, component.KeyIndex);
                }
            }
        }
    }
}
