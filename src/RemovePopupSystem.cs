/*
 * Detaches each destroyed popup from its parent panel and makes the popup now last in that panel's
 * list visible. A missing parent is skipped.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class RemovePopupSystem : ReactiveSystem<UiEntity>
{
    Contexts _contexts;

    public RemovePopupSystem(Contexts contexts) : base(contexts.ui)
    {
        _contexts = contexts;
    }

    protected override ICollector<UiEntity> GetTrigger(IContext<UiEntity> context)
    {
        return context.CreateCollector(
            UiMatcher.AllOf(
                UiMatcher.UIType,
                UiMatcher.Destroyed
            )
        );
    }

    protected override bool Filter(UiEntity entity)
    {
        return entity.hasUIType && entity.uIType.value == UiType.POPUP && entity.isDestroyed;
    }

    protected override void Execute(List<UiEntity> entities)
    {
        foreach (UiEntity e in entities)
        {
            int id = e.id.value;
            UiEntity parent = _contexts.ui.GetEntityWithId(e.parent.value);
            // With no parent entity found, the popup is dropped without touching any list.
            if (parent != null)
            {
                parent.children.value.Remove(id);
                parent.ReplaceChildren(parent.children.value);

                if (parent.children.value.Count > 0)
                {
                    // E.g. popups [11, 15] with 15 removed leave [11], and 11 is shown; sort
                    // orders of the remaining popups are not recomputed.
                    int lastPopupId = parent.children.value[parent.children.value.Count - 1];
                    UiEntity lastPopup = _contexts.ui.GetEntityWithId(lastPopupId);
                    lastPopup.isVisible = true;
                }
            }
        }
    }

}
