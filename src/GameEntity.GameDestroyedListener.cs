/*
 * Stores the destroyed-event listeners of an entity as one list component. Single-listener calls
 * append to or remove from that list in place, then always go through Replace or Remove so the
 * context registers the change.
 */
using System.Collections.Generic;

public sealed partial class GameEntity {

    public GameDestroyedListenerComponent gameDestroyedListener { get { return (GameDestroyedListenerComponent)GetComponent(GameComponentsLookup.GameDestroyedListener); } }
    public bool hasGameDestroyedListener { get { return HasComponent(GameComponentsLookup.GameDestroyedListener); } }

    /// <summary>
    /// AddComponent expects no listener component yet; to append to an existing list use the
    /// single-listener overload.
    /// </summary>
    public void AddGameDestroyedListener(List<IGameDestroyedListener> newValue) {
        var index = GameComponentsLookup.GameDestroyedListener;
        var component = (GameDestroyedListenerComponent)CreateComponent(index, typeof(GameDestroyedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceGameDestroyedListener(List<IGameDestroyedListener> newValue) {
        var index = GameComponentsLookup.GameDestroyedListener;
        var component = (GameDestroyedListenerComponent)CreateComponent(index, typeof(GameDestroyedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveGameDestroyedListener() {
        RemoveComponent(GameComponentsLookup.GameDestroyedListener);
    }

    /// <summary>
    /// First call creates a new list; later calls reuse the stored one, e.g. two calls leave a list
    /// of two entries.
    /// </summary>
    public void AddGameDestroyedListener(IGameDestroyedListener value) {
        var listeners = hasGameDestroyedListener
            ? gameDestroyedListener.value
            : new List<IGameDestroyedListener>();
        listeners.Add(value);
        ReplaceGameDestroyedListener(listeners);
    }

    /// <summary>
    /// Precondition: the component exists. If value is absent, the list is unchanged but Replace
    /// still runs; an emptied list removes the component by default.
    /// </summary>
    public void RemoveGameDestroyedListener(IGameDestroyedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = gameDestroyedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveGameDestroyedListener();
        } else {
            ReplaceGameDestroyedListener(listeners);
        }
    }
}
