using Entitas;
using Entitas.Unity;
using Sources.Mono.Views.Ui;
using UnityEngine;

/// <summary>
/// Startup: links the views that the scene already holds to their entities, the way
/// UnityViewService links the views it loads. Each of these views makes its own entity in
/// InitializeView, so none is passed in.
/// </summary>
public class LinkExistObjectSystem : IInitializeSystem
{
    readonly Contexts _contexts;

    public LinkExistObjectSystem(Contexts contexts)
    {
        _contexts = contexts;
    }

    public void Initialize()
    {
        // The UI root must exist before InitUISystem opens the first panel under it.
        Link(GameObject.Find("Canvas").GetComponent<UIRootView>());
        Link(Camera.main.GetComponent<CameraController>());
    }

    /// <summary>
    /// The object's listeners then follow the entity the view linked, e.g. a PositionListener on
    /// the camera moves it with the camera entity's Position.
    /// </summary>
    private void Link(UnityGameView view)
    {
        view.InitializeView(_contexts, null);
        var entity = view.GetComponent<EntityLink>().entity;
        // Like a loaded view, the entity gets its object as View; ParentListener puts each panel
        // under the root's.
        ((IViewEntity)entity).AddView(view.gameObject);
        foreach (var listener in view.GetComponents<IEventListener>())
        {
            listener.RegisterListeners(_contexts, entity);
        }
    }
}
