/*
 * Holds parent-change listeners as a list in one component on the entity. List overloads set the
 * component directly; single-listener overloads mutate the stored list and then replace the
 * component so the change is reported.
 */
using System.Collections.Generic;

public sealed partial class GameEntity {

    public GameParentListenerComponent gameParentListener { get { return (GameParentListenerComponent)GetComponent(GameComponentsLookup.GameParentListener); } }
    public bool hasGameParentListener { get { return HasComponent(GameComponentsLookup.GameParentListener); } }

    /// <summary>
    /// Fails in Entitas if the component is already present; Replace adds or swaps.
    /// </summary>
    public void AddGameParentListener(List<IGameParentListener> newValue) {
        var index = GameComponentsLookup.GameParentListener;
        var component = (GameParentListenerComponent)CreateComponent(index, typeof(GameParentListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceGameParentListener(List<IGameParentListener> newValue) {
        var index = GameComponentsLookup.GameParentListener;
        var component = (GameParentListenerComponent)CreateComponent(index, typeof(GameParentListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveGameParentListener() {
        RemoveComponent(GameComponentsLookup.GameParentListener);
    }

    /// <summary>
    /// Reuses the stored list if present, otherwise starts a new one, then replaces so the list
    /// counts as changed.
    /// </summary>
    public void AddGameParentListener(IGameParentListener value) {
        var listeners = hasGameParentListener
            ? gameParentListener.value
            : new List<IGameParentListener>();
        listeners.Add(value);
        ReplaceGameParentListener(listeners);
    }

    /// <summary>
    /// Reads the list before removing, so the component must exist; with one listener left,
    /// removing it deletes the component unless told to keep it.
    /// </summary>
    public void RemoveGameParentListener(IGameParentListener value, bool removeComponentWhenEmpty = true) {
        var listeners = gameParentListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveGameParentListener();
        } else {
            ReplaceGameParentListener(listeners);
        }
    }
}
