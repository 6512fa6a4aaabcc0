/// <summary>
/// Tells all AnyLogin listeners in the login context when an entity gains the Login flag. The flag
/// is collected when it is added and confirmed again by Filter. Execute then calls OnAnyLogin with
/// just the entity, because a flag holds no value to pass along.
/// </summary>
public sealed class AnyLoginEventSystem : Entitas.ReactiveSystem<LoginEntity> {

    readonly Entitas.IGroup<LoginEntity> _listeners;
    readonly System.Collections.Generic.List<LoginEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IAnyLoginListener> _listenerBuffer;

    public AnyLoginEventSystem(Contexts contexts) : base(contexts.login) {
        _listeners = contexts.login.GetGroup(LoginMatcher.AnyLoginListener);
        _entityBuffer = new System.Collections.Generic.List<LoginEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IAnyLoginListener>();
    }

    protected override Entitas.ICollector<LoginEntity> GetTrigger(Entitas.IContext<LoginEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(LoginMatcher.Login)
        );
    }

    protected override bool Filter(LoginEntity entity) {
        // An entity whose flag was cleared again before this run fails this check and causes no
        // login notification.
        return entity.isLogin;
    }

    protected override void Execute(System.Collections.Generic.List<LoginEntity> entities) {
        foreach (var e in entities) {
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // The listeners are copied first, so a listener may unsubscribe itself inside
                // OnAnyLogin without breaking the loop.
                _listenerBuffer.AddRange(listenerEntity.anyLoginListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyLogin(e);
                }
            }
        }
    }
}
