/*
 * Tears down an entity's view when the entity's Destroyed event fires, for game, UI and battle
 * entities. RegisterListeners subscribes according to the entity's concrete type. Each handler
 * acts only when the GameObject carries an IViewController.
 */
using Entitas;
using UnityEngine;

public class DestroyedListener : MonoBehaviour, IEventListener,
    IGameDestroyedListener, IBattleDestroyedListener, IUiDestroyedListener
{
    IEntity _entity;

    public void RegisterListeners(Contexts contexts, IEntity entity)
    {
        _entity = entity;
        // Entities of any other type get no subscription, so this component never tears down their
        // views.
        switch (_entity)
        {
            case GameEntity e: e.AddGameDestroyedListener(this); break;
            case UiEntity e: e.AddUiDestroyedListener(this); break;
            case BattleEntity e: e.AddBattleDestroyedListener(this); break;
        }
    }

    public void OnDestroyed(GameEntity entity)
    {
        var viewController = GetComponent<IViewController>();
        if (viewController != null)
        {
            // The view component is removed from the entity before the view itself is destroyed.
            entity.RemoveView();
            viewController.DestroyView();
        }
    }

    public void OnDestroyed(UiEntity entity)
    {
        var viewController = GetComponent<IViewController>();
        if (viewController != null)
        {
            entity.RemoveView();
            viewController.DestroyView();
        }
    }

    public void OnDestroyed(BattleEntity entity)
    {
        var viewController = GetComponent<IViewController>();
        if (viewController != null)
        {
            entity.RemoveView();
            viewController.DestroyView();
        }
    }
}
