/*
 * Detaches each destroyed panel from its parent's child list and shows the panel now on top,
 * reversing the hiding done by AddPanelSystem.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class RemovePanelSystem : ReactiveSystem<UiEntity>
{
    Contexts _contexts;

    public RemovePanelSystem(Contexts contexts) : base(contexts.ui)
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
        return entity.hasUIType && entity.uIType.value == UiType.PANEL && entity.isDestroyed;
    }

    protected override void Execute(List<UiEntity> entities)
    {
        foreach (UiEntity e in entities)
        {
            int id = e.id.value;
            // Unlike the popup case, the parent is not null-checked and must still exist.
            UiEntity parent = _contexts.ui.GetEntityWithId(e.parent.value);
            parent.children.value.Remove(id);
            parent.ReplaceChildren(parent.children.value);
            
            // E.g. children [3, 7, 9] with 9 removed leave [3, 7], and panel 7 is made visible
            // again.
            if (parent.children.value.Count > 0)
            {
                int lastChildId = parent.children.value[parent.children.value.Count - 1];
                UiEntity lastChild = _contexts.ui.GetEntityWithId(lastChildId);
                if (lastChild != null)
                {
                    lastChild.isVisible = true;
                }
            }
        }
    }

}
