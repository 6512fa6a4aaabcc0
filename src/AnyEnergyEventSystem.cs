/*
 * Notifies all subscribers on entities in the AnyEnergyListener group when a user-state entity
 * gains Energy, passing that entity and its energy value. Nested loops mean each subscriber hears
 * about each collected entity once per Execute.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyEnergyEventSystem : ReactiveSystem<UserStateEntity> {

    readonly Entitas.IGroup<UserStateEntity> _listeners;
    readonly List<UserStateEntity> _entityBuffer;
    readonly List<IAnyEnergyListener> _listenerBuffer;

    public AnyEnergyEventSystem(Contexts contexts) : base(contexts.userState) {
        _listeners = contexts.userState.GetGroup(UserStateMatcher.AnyEnergyListener);
        _entityBuffer = new List<UserStateEntity>();
        _listenerBuffer = new List<IAnyEnergyListener>();
    }

    protected override ICollector<UserStateEntity> GetTrigger(IContext<UserStateEntity> context) {
        return context.CreateCollector(UserStateMatcher.Energy.Added());
    }

    protected override bool Filter(UserStateEntity entity) {
        // A collected entity that lost Energy before Execute gets no call.
        return entity.hasEnergy;
    }

    protected override void Execute(List<UserStateEntity> entities) {
        foreach (var e in entities) {
            var component = e.energy;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // The copy lets an energy handler change subscriptions during the call without an
                // enumeration error.
                _listenerBuffer.AddRange(listenerEntity.anyEnergyListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyEnergy(e, component.value);
                }
            }
        }
    }
}
