/*
 * Subscribes to entity creation on every context whose component types include IdComponent, giving
 * each new entity an Id equal to its creation index. Entities created before SubscribeId runs get
 * no Id.
 */
using Entitas;

/// <summary>
/// 让所有上下文中，实现了IIdEntity接口的，在创建实体时，自动给实体添加Id组件
/// </summary>
public static class ContextsIdExtensions
{
    public static void SubscribeId(this Contexts contexts)
    {
        foreach (var context in contexts.allContexts)
        {
            bool hasIdComponent = System.Array.FindIndex(context.contextInfo.componentTypes, v => v == typeof(IdComponent)) >= 0;
            if (hasIdComponent)
            {
                context.OnEntityCreated += AddId;
            }
        }
    }

    static void AddId(IContext context, IEntity entity)
    {
        ((IIdEntity)entity).ReplaceId(entity.creationIndex);
    }
}
