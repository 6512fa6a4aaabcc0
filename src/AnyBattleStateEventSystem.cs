/*
 * Broadcasts BattleState additions to every battle entity that carries AnyBattleStateListener, not
 * only to the entity that changed. Each collected entity is paired with each listener entity, so
 * two changed entities and three listener entities with two listeners each make twelve
 * OnAnyBattleState calls.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyBattleStateEventSystem : ReactiveSystem<BattleEntity> {

    readonly Entitas.IGroup<BattleEntity> _listeners;
    readonly List<BattleEntity> _entityBuffer;
    readonly List<IAnyBattleStateListener> _listenerBuffer;

    public AnyBattleStateEventSystem(Contexts contexts) : base(contexts.battle) {
        _listeners = contexts.battle.GetGroup(BattleMatcher.AnyBattleStateListener);
        _entityBuffer = new List<BattleEntity>();
        _listenerBuffer = new List<IAnyBattleStateListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleState.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.hasBattleState;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.battleState;
            // GetEntities refills the reused buffer with a snapshot of the group, so listener
            // entities created or destroyed inside a callback don't disturb this pass.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyBattleStateListener.value);
                // Listeners receive the changed entity, not the listener entity that holds them.
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyBattleState(e, component.state);
                }
            }
        }
    }
}
