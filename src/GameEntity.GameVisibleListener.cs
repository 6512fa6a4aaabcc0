/*
 * Keeps the visibility listeners of an entity in one list component. The single-listener helpers
 * edit that list and then push it back through Replace or drop the component, so each change
 * reaches the context's groups.
 */
using System.Collections.Generic;

public sealed partial class GameEntity {

    public GameVisibleListenerComponent gameVisibleListener { get { return (GameVisibleListenerComponent)GetComponent(GameComponentsLookup.GameVisibleListener); } }
    public bool hasGameVisibleListener { get { return HasComponent(GameComponentsLookup.GameVisibleListener); } }

    /// <summary>
    /// Expects the component absent; CreateComponent may reuse a pooled instance, which gets the
    /// new list before attaching.
    /// </summary>
    public void AddGameVisibleListener(List<IGameVisibleListener> newValue) {
        var index = GameComponentsLookup.GameVisibleListener;
        var component = (GameVisibleListenerComponent)CreateComponent(index, typeof(GameVisibleListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceGameVisibleListener(List<IGameVisibleListener> newValue) {
        var index = GameComponentsLookup.GameVisibleListener;
        var component = (GameVisibleListenerComponent)CreateComponent(index, typeof(GameVisibleListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveGameVisibleListener() {
        RemoveComponent(GameComponentsLookup.GameVisibleListener);
    }

    /// <summary>
    /// Two calls on a bare entity yield one component holding a list of two listeners.
    /// </summary>
    public void AddGameVisibleListener(IGameVisibleListener value) {
        var listeners = hasGameVisibleListener
            ? gameVisibleListener.value
            : new List<IGameVisibleListener>();
        listeners.Add(value);
        ReplaceGameVisibleListener(listeners);
    }

    /// <summary>
    /// Reads the stored list, so the component must exist; an empty result removes it unless
    /// removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveGameVisibleListener(IGameVisibleListener value, bool removeComponentWhenEmpty = true) {
        var listeners = gameVisibleListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveGameVisibleListener();
        } else {
            ReplaceGameVisibleListener(listeners);
        }
    }
}
