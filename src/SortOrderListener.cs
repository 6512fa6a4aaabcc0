/*
 * Gives a UI entity's GameObject its own Canvas whose sorting order follows the entity's SortOrder
 * value.
 */
using Entitas;
using UnityEngine;

public class SortOrderListener : MonoBehaviour, IEventListener,
    ISortOrderListener
{
    UiEntity _entity;

    public void RegisterListeners(Contexts contexts, IEntity entity)
    {
        _entity = (UiEntity)entity;
        _entity.AddSortOrderListener(this);
    }

    public void OnSortOrder(UiEntity entity, int value)
    {
        var canvas = GetComponent<Canvas>();
        if (canvas == null)
        {
            canvas = gameObject.AddComponent<Canvas>();
        }

        // overrideSorting makes this nested canvas use its own sortingOrder instead of the order
        // of its parent canvas.
        canvas.overrideSorting = true;
        canvas.sortingOrder = value;

        // A nested canvas needs its own GraphicRaycaster before its graphics receive pointer
        // events.
        if (GetComponent<UnityEngine.UI.GraphicRaycaster>() == null)
        {
            gameObject.AddComponent<UnityEngine.UI.GraphicRaycaster>();
        }
    }
}
