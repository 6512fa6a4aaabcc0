/*
 * Attaches each newly typed, non-destroyed popup to the panel currently on top of the UI root and
 * appends it to that panel's children. Its sort order comes from its position, so later popups
 * draw above earlier ones.
 */
using System.Collections.Generic;
using Entitas;

public class AddPopupSystem : ReactiveSystem<UiEntity>
{
    Contexts _contexts;

    public AddPopupSystem(Contexts contexts) : base(contexts.ui)
    {
        _contexts = contexts;
    }

    protected override ICollector<UiEntity> GetTrigger(IContext<UiEntity> context)
    {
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
        return entity.hasUIType && entity.uIType.value == UiType.POPUP && !entity.isDestroyed;
    }

    protected override void Execute(List<UiEntity> entities)
    {
        for (int i = 0; i < entities.Count; i++)
        {
            UiEntity e = entities[i];

            // set parent
            e.ReplaceParent(_contexts.ui.uIRootEntity.children.value[_contexts.ui.uIRootEntity.children.value.Count - 1]);
            UiEntity parent = _contexts.ui.GetEntityWithId(e.parent.value);
            parent.children.value.Add(e.id.value);

            // Sort order is the child count times 100, e.g. the third popup on a panel gets 300.
            e.ReplaceSortOrder(parent.children.value.Count * 100);

            parent.ReplaceChildren(parent.children.value);
        }
    }
}
