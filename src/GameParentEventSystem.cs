/// <summary>
/// Notifies the listeners stored on a game entity when a Parent component is added to it, passing
/// the entity and the parent value. The collector from GetTrigger gathers the entities, Filter
/// drops those no longer eligible when the system runs, and Execute dispatches to the rest, reusing
/// one listener buffer throughout.
/// </summary>
public sealed class GameParentEventSystem : Entitas.ReactiveSystem<GameEntity> {
    private readonly System.Collections.Generic.List<IGameParentListener> _listenerBuffer;
    public GameParentEventSystem(Contexts contexts) : base((Entitas.IContext<GameEntity>)contexts.game) {
        _listenerBuffer = new System.Collections.Generic.List<IGameParentListener>();
    }
    protected override Entitas.ICollector<GameEntity> GetTrigger(Entitas.IContext<GameEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<GameEntity>(context, new Entitas.TriggerOnEvent<GameEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<GameEntity>(GameMatcher.Parent)});
    }
    protected override bool Filter(GameEntity entity) {
        // This is checked at execution time, so an entity whose Parent was removed again before
        // the run, or which carries no listener component, gets no call.
        return entity.hasParent && entity.hasGameParentListener;
    }
    protected override void Execute(System.Collections.Generic.List<GameEntity> entities) {
        foreach (GameEntity entity in entities) {
            ParentComponent component = entity.parent;
            // The buffer is shared by every entity in the loop, so it is emptied first; without
            // this the previous entity's listeners would be called again.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IGameParentListener>)entity.gameParentListener.value);
            foreach (IGameParentListener listener in _listenerBuffer) {
                listener.OnParent(entity, component.value);
            }
        }
    }
}
