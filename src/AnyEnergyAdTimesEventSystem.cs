/*
 * Passes EnergyAdTimes additions on user-state entities to every subscriber stored on entities of
 * the AnyEnergyAdTimesListener group. Each subscriber gets the changed entity and its value; with
 * two changed entities and one listener entity holding two listeners, four calls are made.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyEnergyAdTimesEventSystem : ReactiveSystem<UserStateEntity> {

    readonly Entitas.IGroup<UserStateEntity> _listeners;
    readonly List<UserStateEntity> _entityBuffer;
    readonly List<IAnyEnergyAdTimesListener> _listenerBuffer;

    public AnyEnergyAdTimesEventSystem(Contexts contexts) : base(contexts.userState) {
        // The group is fetched once in the constructor and is kept current by the context as
        // listener components are added or removed.
        _listeners = contexts.userState.GetGroup(UserStateMatcher.AnyEnergyAdTimesListener);
        _entityBuffer = new List<UserStateEntity>();
        _listenerBuffer = new List<IAnyEnergyAdTimesListener>();
    }

    protected override ICollector<UserStateEntity> GetTrigger(IContext<UserStateEntity> context) {
        return context.CreateCollector(UserStateMatcher.EnergyAdTimes.Added());
    }

    protected override bool Filter(UserStateEntity entity) {
        return entity.hasEnergyAdTimes;
    }

    protected override void Execute(List<UserStateEntity> entities) {
        foreach (var e in entities) {
            var component = e.energyAdTimes;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // The buffer is cleared before each listener entity, so only the current entity's
                // subscribers are called.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyEnergyAdTimesListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyEnergyAdTimes(e, component.value);
                }
            }
        }
    }
}
