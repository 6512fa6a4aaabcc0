/// <summary>
/// Sends every energy-timestamp change in the user-state context to each AnyEnergyTimestamp
/// listener, whichever entity the change belongs to. The base reactive system collects entities
/// that gained the EnergyTimestamp component since its last run. Filter drops any that have lost it
/// since, and Execute calls OnAnyEnergyTimestamp on every listener of every listener entity. Both
/// buffers are reused, so a run allocates no new lists.
/// </summary>
public sealed class AnyEnergyTimestampEventSystem : Entitas.ReactiveSystem<UserStateEntity> {

    readonly Entitas.IGroup<UserStateEntity> _listeners;
    readonly System.Collections.Generic.List<UserStateEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IAnyEnergyTimestampListener> _listenerBuffer;

    public AnyEnergyTimestampEventSystem(Contexts contexts) : base(contexts.userState) {
        _listeners = contexts.userState.GetGroup(UserStateMatcher.AnyEnergyTimestampListener);
        _entityBuffer = new System.Collections.Generic.List<UserStateEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IAnyEnergyTimestampListener>();
    }

    protected override Entitas.ICollector<UserStateEntity> GetTrigger(Entitas.IContext<UserStateEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(UserStateMatcher.EnergyTimestamp)
        );
    }

    protected override bool Filter(UserStateEntity entity) {
        return entity.hasEnergyTimestamp;
    }

    protected override void Execute(System.Collections.Generic.List<UserStateEntity> entities) {
        foreach (var e in entities) {
            // The value is read when this runs, so if the timestamp was set twice since the last
            // run, listeners see only the second value.
            var component = e.energyTimestamp;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyEnergyTimestampListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyEnergyTimestamp(e, component.value);
                }
            }
        }
    }
}
