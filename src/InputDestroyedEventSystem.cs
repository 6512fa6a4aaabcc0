/*
 * Tells each input entity's destroyed listeners when it gets flagged Destroyed; the collector
 * gathers entities as the flag is added, and Execute calls their listeners in list order.
 */
using System.Collections.Generic;
using Entitas;

public sealed class InputDestroyedEventSystem : ReactiveSystem<InputEntity> {

    readonly List<IInputDestroyedListener> _listenerBuffer;

    public InputDestroyedEventSystem(Contexts contexts) : base(contexts.input) {
        _listenerBuffer = new List<IInputDestroyedListener>();
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
        return context.CreateCollector(InputMatcher.Destroyed.Added());
    }

    /// <summary>
    /// Checked at execution time, so an entity unflagged since collection, or one with no
    /// subscribers, is skipped.
    /// </summary>
    protected override bool Filter(InputEntity entity) {
        return entity.isDestroyed && entity.hasInputDestroyedListener;
    }

    protected override void Execute(List<InputEntity> entities) {
        foreach (var e in entities) {
            _listenerBuffer.Clear();
            // Iterating a copy lets a listener unsubscribe during its own callback without
            // changing the list being enumerated.
            _listenerBuffer.AddRange(e.inputDestroyedListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnDestroyed(e);
            }
        }
    }
}
