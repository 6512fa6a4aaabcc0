/// <summary>
/// Reports coin changes in the user-state context to every AnyObtainCoin listener, passing
/// oriCoinCount, nowCoinCount and useCoinWay from the ObtainCoin component. Entities are collected
/// when the component is added or replaced, and Filter rechecks them at run time. The system only
/// relays the fields and computes nothing, so a listener works out a gain of 30 from 120 and 150
/// itself.
/// </summary>
public sealed class AnyObtainCoinEventSystem : Entitas.ReactiveSystem<UserStateEntity> {

    readonly Entitas.IGroup<UserStateEntity> _listeners;
    readonly System.Collections.Generic.List<UserStateEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IAnyObtainCoinListener> _listenerBuffer;

    public AnyObtainCoinEventSystem(Contexts contexts) : base(contexts.userState) {
        _listeners = contexts.userState.GetGroup(UserStateMatcher.AnyObtainCoinListener);
        _entityBuffer = new System.Collections.Generic.List<UserStateEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IAnyObtainCoinListener>();
    }

    protected override Entitas.ICollector<UserStateEntity> GetTrigger(Entitas.IContext<UserStateEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(UserStateMatcher.ObtainCoin)
        );
    }

    protected override bool Filter(UserStateEntity entity) {
        // Entities whose ObtainCoin component was removed after collection fail here and produce
        // no callback.
        return entity.hasObtainCoin;
    }

    protected override void Execute(System.Collections.Generic.List<UserStateEntity> entities) {
        foreach (var e in entities) {
            var component = e.obtainCoin;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyObtainCoinListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyObtainCoin(e, component.oriCoinCount, component.nowCoinCount, component.useCoinWay);
                }
            }
        }
    }
}
