/// <summary>
/// Sends each PlayerLife change in the battle context to all AnyPlayerLife listeners, passing the
/// component's value and isAdd fields unchanged. The collector gathers entities as the component is
/// added or replaced. Filter drops any whose component has been removed, and Execute calls every
/// listener of every listener entity with the same pair.
/// </summary>
public sealed class AnyPlayerLifeEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly Entitas.IGroup<BattleEntity> _listeners;
    readonly System.Collections.Generic.List<BattleEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IAnyPlayerLifeListener> _listenerBuffer;

    public AnyPlayerLifeEventSystem(Contexts contexts) : base(contexts.battle) {
        _listeners = contexts.battle.GetGroup(BattleMatcher.AnyPlayerLifeListener);
        _entityBuffer = new System.Collections.Generic.List<BattleEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IAnyPlayerLifeListener>();
    }

    protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(BattleMatcher.PlayerLife)
        );
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.hasPlayerLife;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
        foreach (var e in entities) {
            // Both fields are read once per entity when this runs, so a change made inside one
            // listener callback is not seen by later listeners in this pass.
            var component = e.playerLife;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyPlayerLifeListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyPlayerLife(e, component.value, component.isAdd);
                }
            }
        }
    }
}
