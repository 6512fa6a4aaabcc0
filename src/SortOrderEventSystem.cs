/// <summary>
/// Passes a UI entity's SortOrder value to its sort-order listeners after a SortOrder component is
/// added. Entities are collected from the ui context and checked again at run time, and one reused
/// buffer holds the listeners of the entity currently being handled.
/// </summary>
public sealed class SortOrderEventSystem : Entitas.ReactiveSystem<UiEntity> {
    private readonly System.Collections.Generic.List<ISortOrderListener> _listenerBuffer;
    public SortOrderEventSystem(Contexts contexts) : base((Entitas.IContext<UiEntity>)contexts.ui) {
        _listenerBuffer = new System.Collections.Generic.List<ISortOrderListener>();
    }
    protected override Entitas.ICollector<UiEntity> GetTrigger(Entitas.IContext<UiEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<UiEntity>(context, new Entitas.TriggerOnEvent<UiEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<UiEntity>(UiMatcher.SortOrder)});
    }
    protected override bool Filter(UiEntity entity) {
        // Skips entities that lost SortOrder before the run, as well as entities that have no
        // sort-order listener component.
        return entity.hasSortOrder && entity.hasSortOrderListener;
    }
    protected override void Execute(System.Collections.Generic.List<UiEntity> entities) {
        foreach (UiEntity entity in entities) {
            SortOrderComponent component = entity.sortOrder;
            // The shared buffer is cleared for each entity, so this entity's listeners are the
            // only ones called with its value.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<ISortOrderListener>)entity.sortOrderListener.value);
            foreach (ISortOrderListener listener in _listenerBuffer) {
                listener.OnSortOrder(entity, component.value);
            }
        }
    }
}
