/// <summary>
/// Reports to a game entity's listeners that its Visible flag was cleared. It is the removal
/// counterpart to the visible event, and the callback receives only the entity, since a cleared
/// flag carries no data.
/// </summary>
public sealed class GameVisibleRemovedEventSystem : Entitas.ReactiveSystem<GameEntity> {
    private readonly System.Collections.Generic.List<IGameVisibleRemovedListener> _listenerBuffer;
    public GameVisibleRemovedEventSystem(Contexts contexts) : base((Entitas.IContext<GameEntity>)contexts.game) {
        _listenerBuffer = new System.Collections.Generic.List<IGameVisibleRemovedListener>();
    }
    protected override Entitas.ICollector<GameEntity> GetTrigger(Entitas.IContext<GameEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<GameEntity>(context, new Entitas.TriggerOnEvent<GameEntity>[]{Entitas.TriggerOnEventMatcherExtension.Removed<GameEntity>(GameMatcher.Visible)});
    }
    protected override bool Filter(GameEntity entity) {
        // Requiring the flag to be off at run time skips entities that were unflagged and then
        // flagged again; those listeners get no removal call.
        return !entity.isVisible && entity.hasGameVisibleRemovedListener;
    }
    protected override void Execute(System.Collections.Generic.List<GameEntity> entities) {
        foreach (GameEntity entity in entities) {
            // Emptying the reused buffer first stops listeners of the previously processed entity
            // from being called for this one as well.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IGameVisibleRemovedListener>)entity.gameVisibleRemovedListener.value);
            foreach (IGameVisibleRemovedListener listener in _listenerBuffer) {
                listener.OnVisibleRemoved(entity);
            }
        }
    }
}
