using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AnyEnergyTimestampListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when any user-state entity gets or changes EnergyTimestamp; null until
    /// assigned.
    /// </summary>
    public System.Collections.Generic.List<IAnyEnergyTimestampListener> value;
}
