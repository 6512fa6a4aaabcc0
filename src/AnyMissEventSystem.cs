/// <summary>
/// Relays each Miss component added in the battle context to all AnyMiss listeners, passing the
/// component's count. Entities gaining Miss are collected between runs, rechecked by Filter, and
/// dispatched in Execute. Every listener of every listener entity receives the same entity and
/// count.
/// </summary>
public sealed class AnyMissEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly Entitas.IGroup<BattleEntity> _listeners;
    readonly System.Collections.Generic.List<BattleEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IAnyMissListener> _listenerBuffer;

    public AnyMissEventSystem(Contexts contexts) : base(contexts.battle) {
        _listeners = contexts.battle.GetGroup(BattleMatcher.AnyMissListener);
        _entityBuffer = new System.Collections.Generic.List<BattleEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IAnyMissListener>();
    }

    protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(BattleMatcher.Miss)
        );
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.hasMiss;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
        foreach (var e in entities) {
            // The count is read once, when this runs; if Miss was replaced with 1, then 2, then 3
            // since the last run, listeners receive only 3.
            var component = e.miss;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyMissListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyMiss(e, component.count);
                }
            }
        }
    }
}
