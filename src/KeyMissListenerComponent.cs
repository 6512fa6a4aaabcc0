using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class KeyMissListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when this entity gets KeyMiss; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IKeyMissListener> value;
}
