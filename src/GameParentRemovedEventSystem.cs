/// <summary>
/// Tells a game entity's removal listeners that its Parent component was taken away. Only the
/// entity is passed, because the removed value is no longer on it. The buffer of listeners is
/// reused from one entity to the next.
/// </summary>
public sealed class GameParentRemovedEventSystem : Entitas.ReactiveSystem<GameEntity> {
    private readonly System.Collections.Generic.List<IGameParentRemovedListener> _listenerBuffer;
    public GameParentRemovedEventSystem(Contexts contexts) : base((Entitas.IContext<GameEntity>)contexts.game) {
        _listenerBuffer = new System.Collections.Generic.List<IGameParentRemovedListener>();
    }
    protected override Entitas.ICollector<GameEntity> GetTrigger(Entitas.IContext<GameEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<GameEntity>(context, new Entitas.TriggerOnEvent<GameEntity>[]{Entitas.TriggerOnEventMatcherExtension.Removed<GameEntity>(GameMatcher.Parent)});
    }
    protected override bool Filter(GameEntity entity) {
        // Parent must still be absent when the system runs; if it was removed and then added back
        // before this point, no removal callback fires for that entity.
        return !entity.hasParent && entity.hasGameParentRemovedListener;
    }
    protected override void Execute(System.Collections.Generic.List<GameEntity> entities) {
        foreach (GameEntity entity in entities) {
            // Iterating a copy means a callback that changes the entity's stored listener
            // collection does not alter the loop already running over it.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IGameParentRemovedListener>)entity.gameParentRemovedListener.value);
            foreach (IGameParentRemovedListener listener in _listenerBuffer) {
                listener.OnParentRemoved(entity);
            }
        }
    }
}
