/// <summary>
/// Forwards a Position component added to a game entity to that entity's own position listeners,
/// together with the position value. Entitas keeps each collected entity once per run, so several
/// changes before one run lead to a single call per listener carrying the value present at dispatch
/// time.
/// </summary>
public sealed class GamePositionEventSystem : Entitas.ReactiveSystem<GameEntity> {
    private readonly System.Collections.Generic.List<IGamePositionListener> _listenerBuffer;
    public GamePositionEventSystem(Contexts contexts) : base((Entitas.IContext<GameEntity>)contexts.game) {
        _listenerBuffer = new System.Collections.Generic.List<IGamePositionListener>();
    }
    protected override Entitas.ICollector<GameEntity> GetTrigger(Entitas.IContext<GameEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<GameEntity>(context, new Entitas.TriggerOnEvent<GameEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<GameEntity>(GameMatcher.Position)});
    }
    protected override bool Filter(GameEntity entity) {
        // An entity is dispatched only if it still has a Position and holds a position listener
        // component when Execute is reached.
        return entity.hasPosition && entity.hasGamePositionListener;
    }
    protected override void Execute(System.Collections.Generic.List<GameEntity> entities) {
        foreach (GameEntity entity in entities) {
            PositionComponent component = entity.position;
            // Clearing before filling keeps one entity's listeners from leaking into the next
            // entity's dispatch through the shared buffer.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IGamePositionListener>)entity.gamePositionListener.value);
            foreach (IGamePositionListener listener in _listenerBuffer) {
                listener.OnPosition(entity, component.value);
            }
        }
    }
}
