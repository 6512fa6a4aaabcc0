/// <summary>
/// Broadcasts each Progress component added in the battle context to all AnyProgress listeners,
/// passing its value. Entities are collected between runs and rechecked by Filter. Execute then
/// snapshots the listener group per entity and copies each listener list before calling
/// OnAnyProgress.
/// </summary>
public sealed class AnyProgressEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly Entitas.IGroup<BattleEntity> _listeners;
    readonly System.Collections.Generic.List<BattleEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IAnyProgressListener> _listenerBuffer;

    public AnyProgressEventSystem(Contexts contexts) : base(contexts.battle) {
        _listeners = contexts.battle.GetGroup(BattleMatcher.AnyProgressListener);
        _entityBuffer = new System.Collections.Generic.List<BattleEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IAnyProgressListener>();
    }

    protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(BattleMatcher.Progress)
        );
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.hasProgress;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
        foreach (var e in entities) {
            // If progress was set several times since the last run, only the latest value is
            // delivered, since the entity is collected once and read here.
            var component = e.progress;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyProgressListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyProgress(e, component.value);
                }
            }
        }
    }
}
