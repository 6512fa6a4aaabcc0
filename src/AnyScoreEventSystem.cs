/// <summary>
/// Relays each Score component added in the battle context to all AnyScore listeners with its
/// value. The collector gathers scored entities, Filter confirms they still have a score, and
/// Execute calls every listener of every listener entity with the same entity and value.
/// </summary>
public sealed class AnyScoreEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly Entitas.IGroup<BattleEntity> _listeners;
    readonly System.Collections.Generic.List<BattleEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IAnyScoreListener> _listenerBuffer;

    public AnyScoreEventSystem(Contexts contexts) : base(contexts.battle) {
        _listeners = contexts.battle.GetGroup(BattleMatcher.AnyScoreListener);
        _entityBuffer = new System.Collections.Generic.List<BattleEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IAnyScoreListener>();
    }

    protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(BattleMatcher.Score)
        );
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.hasScore;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.score;
            // With no AnyScoreListener entities the snapshot is empty and the score change is
            // consumed without any callback.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyScoreListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyScore(e, component.value);
                }
            }
        }
    }
}
