/// <summary>
/// Tells all AnyLoginRemoved listeners in the login context when an entity loses its Login flag.
/// Unlike the add-triggered systems, the collector fires on removal. Filter inverts the usual
/// check, so only entities that are still without the flag when this runs are reported.
/// </summary>
public sealed class AnyLoginRemovedEventSystem : Entitas.ReactiveSystem<LoginEntity> {

    readonly Entitas.IGroup<LoginEntity> _listeners;
    readonly System.Collections.Generic.List<LoginEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IAnyLoginRemovedListener> _listenerBuffer;

    public AnyLoginRemovedEventSystem(Contexts contexts) : base(contexts.login) {
        _listeners = contexts.login.GetGroup(LoginMatcher.AnyLoginRemovedListener);
        _entityBuffer = new System.Collections.Generic.List<LoginEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IAnyLoginRemovedListener>();
    }

    /// <summary>
    /// Removed means entities are collected at the moment the Login flag is taken off, not when it
    /// is set.
    /// </summary>
    protected override Entitas.ICollector<LoginEntity> GetTrigger(Entitas.IContext<LoginEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Removed(LoginMatcher.Login)
        );
    }

    protected override bool Filter(LoginEntity entity) {
        // For example, if an entity's flag is cleared and then set again before this run, it is
        // collected yet fails this test, so no removal is reported.
        return !entity.isLogin;
    }

    protected override void Execute(System.Collections.Generic.List<LoginEntity> entities) {
        foreach (var e in entities) {
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyLoginRemovedListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Listeners receive the entity after the flag is gone, so isLogin reads false
                    // inside the callback.
                    listener.OnAnyLoginRemoved(e);
                }
            }
        }
    }
}
