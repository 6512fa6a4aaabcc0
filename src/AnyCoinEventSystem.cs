/*
 * Sends each addition of Coin on a user-state entity to all subscribers listed on entities of the
 * AnyCoinListener group. The outer loop covers changed entities and the inner loops cover listener
 * entities and their listeners, so one coin change with four subscribers on one entity gives four
 * calls.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyCoinEventSystem : ReactiveSystem<UserStateEntity> {

    readonly Entitas.IGroup<UserStateEntity> _listeners;
    readonly List<UserStateEntity> _entityBuffer;
    readonly List<IAnyCoinListener> _listenerBuffer;

    public AnyCoinEventSystem(Contexts contexts) : base(contexts.userState) {
        _listeners = contexts.userState.GetGroup(UserStateMatcher.AnyCoinListener);
        _entityBuffer = new List<UserStateEntity>();
        _listenerBuffer = new List<IAnyCoinListener>();
    }

    protected override ICollector<UserStateEntity> GetTrigger(IContext<UserStateEntity> context) {
        return context.CreateCollector(UserStateMatcher.Coin.Added());
    }

    /// <summary>
    /// Only Coin is required here; the changed entity needs no listener of its own.
    /// </summary>
    protected override bool Filter(UserStateEntity entity) {
        return entity.hasCoin;
    }

    protected override void Execute(List<UserStateEntity> entities) {
        foreach (var e in entities) {
            var component = e.coin;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // The copy means a listener removed during this pass is still called once, and one
                // added now waits for the next change.
                _listenerBuffer.AddRange(listenerEntity.anyCoinListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyCoin(e, component.value);
                }
            }
        }
    }
}
