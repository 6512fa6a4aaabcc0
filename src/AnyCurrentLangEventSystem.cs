/*
 * Informs all AnyCurrentLang subscribers on UI entities whenever a UI entity gains CurrentLang,
 * passing that entity and its Lang value. Subscribers live on any entity of the
 * AnyCurrentLangListener group and each one hears about each collected entity once per Execute.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyCurrentLangEventSystem : ReactiveSystem<UiEntity> {

    readonly Entitas.IGroup<UiEntity> _listeners;
    readonly List<UiEntity> _entityBuffer;
    readonly List<IAnyCurrentLangListener> _listenerBuffer;

    public AnyCurrentLangEventSystem(Contexts contexts) : base(contexts.ui) {
        _listeners = contexts.ui.GetGroup(UiMatcher.AnyCurrentLangListener);
        _entityBuffer = new List<UiEntity>();
        _listenerBuffer = new List<IAnyCurrentLangListener>();
    }

    protected override ICollector<UiEntity> GetTrigger(IContext<UiEntity> context) {
        // Several additions to the same entity between executions are gathered into one entry, so
        // subscribers see that entity once with its current value.
        return context.CreateCollector(UiMatcher.CurrentLang.Added());
    }

    protected override bool Filter(UiEntity entity) {
        return entity.hasCurrentLang;
    }

    protected override void Execute(List<UiEntity> entities) {
        foreach (var e in entities) {
            var component = e.currentLang;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // Reusing these two buffers avoids a new list on every dispatch, which is why they
                // are fields and not locals.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyCurrentLangListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyCurrentLang(e, component.Lang);
                }
            }
        }
    }
}
