/*
 * Keeps a per-entity list of asset listeners inside one component. The list overloads map directly
 * onto Entitas add, replace and remove. The single-listener overloads edit the stored list in
 * place and then call Replace, so groups see a component change even though the same list object
 * is kept.
 */
using System.Collections.Generic;

public sealed partial class GameEntity {

    public GameAnyAssetListenerComponent gameAnyAssetListener { get { return (GameAnyAssetListenerComponent)GetComponent(GameComponentsLookup.GameAnyAssetListener); } }
    public bool hasGameAnyAssetListener { get { return HasComponent(GameComponentsLookup.GameAnyAssetListener); } }

    public void AddGameAnyAssetListener(List<IGameAnyAssetListener> newValue) {
        var index = GameComponentsLookup.GameAnyAssetListener;
        var component = (GameAnyAssetListenerComponent)CreateComponent(index, typeof(GameAnyAssetListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceGameAnyAssetListener(List<IGameAnyAssetListener> newValue) {
        var index = GameComponentsLookup.GameAnyAssetListener;
        var component = (GameAnyAssetListenerComponent)CreateComponent(index, typeof(GameAnyAssetListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveGameAnyAssetListener() {
        RemoveComponent(GameComponentsLookup.GameAnyAssetListener);
    }

    /// <summary>
    /// Works whether or not the component exists, because ReplaceComponent adds it when missing; an
    /// existing list is mutated, not copied.
    /// </summary>
    public void AddGameAnyAssetListener(IGameAnyAssetListener value) {
        var listeners = hasGameAnyAssetListener
            ? gameAnyAssetListener.value
            : new List<IGameAnyAssetListener>();
        listeners.Add(value);
        ReplaceGameAnyAssetListener(listeners);
    }

    /// <summary>
    /// Needs the component present. Removing the last listener drops the component unless
    /// removeComponentWhenEmpty is false, in which case an empty list is kept.
    /// </summary>
    public void RemoveGameAnyAssetListener(IGameAnyAssetListener value, bool removeComponentWhenEmpty = true) {
        var listeners = gameAnyAssetListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveGameAnyAssetListener();
        } else {
            ReplaceGameAnyAssetListener(listeners);
        }
    }
}
