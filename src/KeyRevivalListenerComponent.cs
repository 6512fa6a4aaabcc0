using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class KeyRevivalListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when this entity gets KeyRevival; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IKeyRevivalListener> value;
}
