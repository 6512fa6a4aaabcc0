/*
 * Accessors for a component holding a Unity GameObject: add, replace and remove, each keyed by
 * lookup index 13.
 */
using UnityEngine;

public sealed partial class GameEntity {

    public ViewComponent view { get { return (ViewComponent)GetComponent(GameComponentsLookup.View); } }
    public bool hasView { get { return HasComponent(GameComponentsLookup.View); } }

    /// <summary>
    /// The entity must not already have a View; the GameObject is set on the possibly pooled
    /// component before it is attached.
    /// </summary>
    public void AddView(GameObject newGameObject) {
        var index = GameComponentsLookup.View;
        var component = (ViewComponent)CreateComponent(index, typeof(ViewComponent));
        component.gameObject = newGameObject;
        AddComponent(index, component);
    }

    public void ReplaceView(GameObject newGameObject) {
        var index = GameComponentsLookup.View;
        var component = (ViewComponent)CreateComponent(index, typeof(ViewComponent));
        component.gameObject = newGameObject;
        ReplaceComponent(index, component);
    }

    public void RemoveView() {
        RemoveComponent(GameComponentsLookup.View);
    }
}
