/// <summary>
/// Calls OnVisible on a game entity's listeners once the Visible flag is set on it. The flag
/// carries no data, so each listener receives only the entity. Eligibility is decided again by
/// Filter at run time, not when the flag was set.
/// </summary>
public sealed class GameVisibleEventSystem : Entitas.ReactiveSystem<GameEntity> {
    private readonly System.Collections.Generic.List<IGameVisibleListener> _listenerBuffer;
    public GameVisibleEventSystem(Contexts contexts) : base((Entitas.IContext<GameEntity>)contexts.game) {
        _listenerBuffer = new System.Collections.Generic.List<IGameVisibleListener>();
    }
    protected override Entitas.ICollector<GameEntity> GetTrigger(Entitas.IContext<GameEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<GameEntity>(context, new Entitas.TriggerOnEvent<GameEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<GameEntity>(GameMatcher.Visible)});
    }
    protected override bool Filter(GameEntity entity) {
        // The flag is re-read, so an entity that was flagged and unflagged again before this
        // system runs produces no call.
        return entity.isVisible && entity.hasGameVisibleListener;
    }
    protected override void Execute(System.Collections.Generic.List<GameEntity> entities) {
        foreach (GameEntity entity in entities) {
            // The shared buffer is reset per entity; it holds a copy so callbacks may change the
            // stored listeners safely for this loop.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IGameVisibleListener>)entity.gameVisibleListener.value);
            foreach (IGameVisibleListener listener in _listenerBuffer) {
                listener.OnVisible(entity);
            }
        }
    }
}
