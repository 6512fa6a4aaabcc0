/*
 * Relays CoinAdTimes additions on user-state entities to every subscriber found on entities in the
 * AnyCoinAdTimesListener group. For each changed entity it walks all listener entities and then
 * each of their listeners, passing the changed entity and the new value.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyCoinAdTimesEventSystem : ReactiveSystem<UserStateEntity> {

    readonly Entitas.IGroup<UserStateEntity> _listeners;
    readonly List<UserStateEntity> _entityBuffer;
    readonly List<IAnyCoinAdTimesListener> _listenerBuffer;

    public AnyCoinAdTimesEventSystem(Contexts contexts) : base(contexts.userState) {
        // The group is created once and stays current as listener components come and go, so
        // subscribing means adding the component to any user-state entity.
        _listeners = contexts.userState.GetGroup(UserStateMatcher.AnyCoinAdTimesListener);
        _entityBuffer = new List<UserStateEntity>();
        _listenerBuffer = new List<IAnyCoinAdTimesListener>();
    }

    protected override ICollector<UserStateEntity> GetTrigger(IContext<UserStateEntity> context) {
        return context.CreateCollector(UserStateMatcher.CoinAdTimes.Added());
    }

    protected override bool Filter(UserStateEntity entity) {
        return entity.hasCoinAdTimes;
    }

    protected override void Execute(List<UserStateEntity> entities) {
        foreach (var e in entities) {
            var component = e.coinAdTimes;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // Copying the list lets a callback edit its own subscription without invalidating
                // the enumeration; a null list makes AddRange throw.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyCoinAdTimesListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyCoinAdTimes(e, component.value);
                }
            }
        }
    }
}
