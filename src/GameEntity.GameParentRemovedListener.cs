/*
 * Per-entity list of listeners for parent removal, kept in one component. The single-listener Add
 * and Remove edit that list in place; every edit ends in ReplaceComponent or RemoveComponent so
 * the context sees it.
 */
using System.Collections.Generic;

public sealed partial class GameEntity {

    public GameParentRemovedListenerComponent gameParentRemovedListener { get { return (GameParentRemovedListenerComponent)GetComponent(GameComponentsLookup.GameParentRemovedListener); } }
    public bool hasGameParentRemovedListener { get { return HasComponent(GameComponentsLookup.GameParentRemovedListener); } }

    /// <summary>
    /// CreateComponent may return a pooled instance, so value is assigned before it is attached;
    /// the entity must not already have this component.
    /// </summary>
    public void AddGameParentRemovedListener(List<IGameParentRemovedListener> newValue) {
        var index = GameComponentsLookup.GameParentRemovedListener;
        var component = (GameParentRemovedListenerComponent)CreateComponent(index, typeof(GameParentRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceGameParentRemovedListener(List<IGameParentRemovedListener> newValue) {
        var index = GameComponentsLookup.GameParentRemovedListener;
        var component = (GameParentRemovedListenerComponent)CreateComponent(index, typeof(GameParentRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveGameParentRemovedListener() {
        RemoveComponent(GameComponentsLookup.GameParentRemovedListener);
    }

    /// <summary>
    /// Safe to call repeatedly: the first call creates the list, later ones append to it, and
    /// Replace attaches either case.
    /// </summary>
    public void AddGameParentRemovedListener(IGameParentRemovedListener value) {
        var listeners = hasGameParentRemovedListener
            ? gameParentRemovedListener.value
            : new List<IGameParentRemovedListener>();
        listeners.Add(value);
        ReplaceGameParentRemovedListener(listeners);
    }

    /// <summary>
    /// The component must exist before calling. Example: with listeners A and B, removing A leaves
    /// B and replaces; removing B too empties the list and removes the component, unless
    /// removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveGameParentRemovedListener(IGameParentRemovedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = gameParentRemovedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveGameParentRemovedListener();
        } else {
            ReplaceGameParentRemovedListener(listeners);
        }
    }
}
