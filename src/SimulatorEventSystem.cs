/// <summary>
/// Tells a battle entity's simulator listeners that a Simulator component was added. Each listener
/// receives the entity together with the component's song model, start time and end time. Entities
/// are collected from the battle context and rechecked by Filter before dispatch.
/// </summary>
public sealed class SimulatorEventSystem : Entitas.ReactiveSystem<BattleEntity> {
    private readonly System.Collections.Generic.List<ISimulatorListener> _listenerBuffer;
    public SimulatorEventSystem(Contexts contexts) : base((Entitas.IContext<BattleEntity>)contexts.battle) {
        _listenerBuffer = new System.Collections.Generic.List<ISimulatorListener>();
    }
    protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<BattleEntity>(context, new Entitas.TriggerOnEvent<BattleEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<BattleEntity>(BattleMatcher.Simulator)});
    }
    protected override bool Filter(BattleEntity entity) {
        // Filtering at run time skips entities whose Simulator was removed again before this
        // system ran, and entities that have no listener component.
        return entity.hasSimulator && entity.hasSimulatorListener;
    }
    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
        foreach (BattleEntity entity in entities) {
            // The same component instance supplies all three arguments, so each listener sees one
            // consistent set of values.
            SimulatorComponent component = entity.simulator;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<ISimulatorListener>)entity.simulatorListener.value);
            foreach (ISimulatorListener listener in _listenerBuffer) {
                listener.OnSimulator(entity, component.songModel, component.startTime, component.endTime);
            }
        }
    }
}
