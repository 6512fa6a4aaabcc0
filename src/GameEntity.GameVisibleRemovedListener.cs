/*
 * Holds listeners for visibility removal as a list in one component per entity. Adding or removing
 * a single listener edits the stored list in place and then replaces or removes the component so
 * the context registers the change.
 */
using System.Collections.Generic;

public sealed partial class GameEntity {

    public GameVisibleRemovedListenerComponent gameVisibleRemovedListener { get { return (GameVisibleRemovedListenerComponent)GetComponent(GameComponentsLookup.GameVisibleRemovedListener); } }
    public bool hasGameVisibleRemovedListener { get { return HasComponent(GameComponentsLookup.GameVisibleRemovedListener); } }

    /// <summary>
    /// Entitas rejects this when the component already exists; use Replace or the single-listener
    /// overload instead.
    /// </summary>
    public void AddGameVisibleRemovedListener(List<IGameVisibleRemovedListener> newValue) {
        var index = GameComponentsLookup.GameVisibleRemovedListener;
        var component = (GameVisibleRemovedListenerComponent)CreateComponent(index, typeof(GameVisibleRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceGameVisibleRemovedListener(List<IGameVisibleRemovedListener> newValue) {
        var index = GameComponentsLookup.GameVisibleRemovedListener;
        var component = (GameVisibleRemovedListenerComponent)CreateComponent(index, typeof(GameVisibleRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveGameVisibleRemovedListener() {
        RemoveComponent(GameComponentsLookup.GameVisibleRemovedListener);
    }

    /// <summary>
    /// Takes the stored list if any, otherwise a new one, appends, then replaces; Replace attaches
    /// the component when missing.
    /// </summary>
    public void AddGameVisibleRemovedListener(IGameVisibleRemovedListener value) {
        var listeners = hasGameVisibleRemovedListener
            ? gameVisibleRemovedListener.value
            : new List<IGameVisibleRemovedListener>();
        listeners.Add(value);
        ReplaceGameVisibleRemovedListener(listeners);
    }

    /// <summary>
    /// The component must already exist. Example: listeners [A]; removing A empties the list, so
    /// the component is removed, while passing false keeps it with an empty list.
    /// </summary>
    public void RemoveGameVisibleRemovedListener(IGameVisibleRemovedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = gameVisibleRemovedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveGameVisibleRemovedListener();
        } else {
            ReplaceGameVisibleRemovedListener(listeners);
        }
    }
}
