/*
 * Attaches each newly typed, non-destroyed panel entity to its parent's child stack. The child
 * that was on top before it is hidden first, and RemovePanelSystem reveals the new top again on
 * removal.
 */
using System.Collections.Generic;
using Entitas;

public class AddPanelSystem : ReactiveSystem<UiEntity>
{
    Contexts _contexts;

    public AddPanelSystem(Contexts contexts) : base(contexts.ui)
    {
        _contexts = contexts;
    }

    protected override ICollector<UiEntity> GetTrigger(IContext<UiEntity> context)
    {
        // Popups match this collector as well; Filter keeps only panels.
        return context.CreateCollector(
            UiMatcher.AllOf(
                UiMatcher.UIType
            ).NoneOf(
                UiMatcher.Destroyed
            )
        );
    }

    protected override bool Filter(UiEntity entity)
    {
        return entity.hasUIType && entity.uIType.value == UiType.PANEL && !entity.isDestroyed;
    }

    protected override void Execute(List<UiEntity> entities)
    {
        for (int i = 0; i < entities.Count; i++)
        {
            UiEntity e = entities[i];

            // The parent must exist and carry a Children component; Panel() sets it to the UI
            // root.
            UiEntity parent = _contexts.ui.GetEntityWithId(e.parent.value);
            if (parent.children.value.Count > 0)
            {
                int lastChildId = parent.children.value[parent.children.value.Count-1];
                UiEntity lastChild = _contexts.ui.GetEntityWithId(lastChildId);
                if (lastChild != null)
                {
                    lastChild.isVisible = false;
                }
            }
            parent.children.value.Add(e.id.value);
            // The list was changed in place, so ReplaceChildren is what raises the change for
            // listeners.
            parent.ReplaceChildren(parent.children.value);
        }
    }
}
