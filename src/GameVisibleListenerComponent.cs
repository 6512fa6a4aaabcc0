using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class GameVisibleListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when this entity gets Visible; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IGameVisibleListener> value;
}
