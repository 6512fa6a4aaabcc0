using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class GameVisibleRemovedListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when this entity loses Visible; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IGameVisibleRemovedListener> value;
}
