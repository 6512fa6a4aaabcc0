/*
 * Mirrors the Visible flag of game and UI entities onto the GameObject. The current value is
 * applied at registration and again whenever the flag is added or removed.
 */
using Entitas;
using UnityEngine;

public class VisibleListener : MonoBehaviour, IEventListener,
    IGameVisibleListener, IGameVisibleRemovedListener,
    IUiVisibleListener, IUiVisibleRemovedListener
{
    IEntity _entity;
    Contexts _contexts;

    public virtual void OnVisible(GameEntity entity)
    {
        SetVisible(entity.isVisible);
    }

    public virtual void OnVisibleRemoved(GameEntity entity)
    {
        // This fires after the flag is removed, so isVisible reads false here.
        SetVisible(entity.isVisible);
    }

    public void RegisterListeners(Contexts contexts, IEntity entity)
    {
        _contexts = contexts;
        _entity = entity;

        switch (entity)
        {
            case GameEntity e:
                e.AddGameVisibleListener(this);
                e.AddGameVisibleRemovedListener(this);
                SetVisible(e.isVisible);
                break;
            case UiEntity e:
                e.AddUiVisibleListener(this);
                e.AddUiVisibleRemovedListener(this);
                SetVisible(e.isVisible);
                break;
        }
    }

    protected virtual void SetVisible(bool visible)
    {
        // A sprite is hidden by disabling its renderer, which keeps the GameObject and its scripts
        // active. Anything else is hidden by deactivating the whole object.
        if (GetComponent<SpriteRenderer>() != null)
        {
            GetComponent<SpriteRenderer>().enabled = visible;
        }
        else
        {
            gameObject.SetActive(visible);
        }
    }

    public void OnVisible(UiEntity entity)
    {
        SetVisible(entity.isVisible);
    }

    public void OnVisibleRemoved(UiEntity entity)
    {
        SetVisible(entity.isVisible);
    }
}
