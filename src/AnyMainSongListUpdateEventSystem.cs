/// <summary>
/// Tells all AnyMainSongListUpdate listeners in the ui context when an entity is flagged
/// MainSongListUpdate. The base system collects flagged entities between runs. Filter discards
/// those whose flag has already been cleared, and Execute calls each listener with only the entity,
/// since the flag carries no data.
/// </summary>
public sealed class AnyMainSongListUpdateEventSystem : Entitas.ReactiveSystem<UiEntity> {

    readonly Entitas.IGroup<UiEntity> _listeners;
    readonly System.Collections.Generic.List<UiEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IAnyMainSongListUpdateListener> _listenerBuffer;

    public AnyMainSongListUpdateEventSystem(Contexts contexts) : base(contexts.ui) {
        // Asking the context for a group by matcher returns a group that stays current as listener
        // components are added or removed, so it is looked up once here.
        _listeners = contexts.ui.GetGroup(UiMatcher.AnyMainSongListUpdateListener);
        _entityBuffer = new System.Collections.Generic.List<UiEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IAnyMainSongListUpdateListener>();
    }

    protected override Entitas.ICollector<UiEntity> GetTrigger(Entitas.IContext<UiEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(UiMatcher.MainSongListUpdate)
        );
    }

    protected override bool Filter(UiEntity entity) {
        return entity.isMainSongListUpdate;
    }

    protected override void Execute(System.Collections.Generic.List<UiEntity> entities) {
        foreach (var e in entities) {
            // If several entities were flagged since the last run, every listener is called once
            // per flagged entity, not once per run.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyMainSongListUpdateListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyMainSongListUpdate(e);
                }
            }
        }
    }
}
