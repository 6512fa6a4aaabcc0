using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class GameParentRemovedListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when this entity loses Parent; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IGameParentRemovedListener> value;
}
