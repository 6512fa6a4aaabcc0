using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AnyEnergyListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when any user-state entity gets or changes Energy; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IAnyEnergyListener> value;
}
