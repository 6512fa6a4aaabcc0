/*
 * Manages the list of position listeners an entity carries in one component. List overloads pass
 * straight to add, replace and remove; single-listener overloads change the stored list and
 * re-replace the component so reactive code sees the update.
 */
using System.Collections.Generic;

public sealed partial class GameEntity {

    public GamePositionListenerComponent gamePositionListener { get { return (GamePositionListenerComponent)GetComponent(GameComponentsLookup.GamePositionListener); } }
    public bool hasGamePositionListener { get { return HasComponent(GameComponentsLookup.GamePositionListener); } }

    /// <summary>
    /// Throws in Entitas when the entity already has this component; ReplaceGamePositionListener
    /// covers both cases.
    /// </summary>
    public void AddGamePositionListener(List<IGamePositionListener> newValue) {
        var index = GameComponentsLookup.GamePositionListener;
        var component = (GamePositionListenerComponent)CreateComponent(index, typeof(GamePositionListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceGamePositionListener(List<IGamePositionListener> newValue) {
        var index = GameComponentsLookup.GamePositionListener;
        var component = (GamePositionListenerComponent)CreateComponent(index, typeof(GamePositionListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveGamePositionListener() {
        RemoveComponent(GameComponentsLookup.GamePositionListener);
    }

    /// <summary>
    /// Appends to the existing list when present, else to a fresh one; Replace adds the component
    /// if missing.
    /// </summary>
    public void AddGamePositionListener(IGamePositionListener value) {
        var listeners = hasGamePositionListener
            ? gamePositionListener.value
            : new List<IGamePositionListener>();
        listeners.Add(value);
        ReplaceGamePositionListener(listeners);
    }

    /// <summary>
    /// Needs the component present. Emptying the list removes the component by default; pass false
    /// to keep an empty list attached.
    /// </summary>
    public void RemoveGamePositionListener(IGamePositionListener value, bool removeComponentWhenEmpty = true) {
        var listeners = gamePositionListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveGamePositionListener();
        } else {
            ReplaceGamePositionListener(listeners);
        }
    }
}
