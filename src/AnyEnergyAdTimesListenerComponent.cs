using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AnyEnergyAdTimesListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when any user-state entity gets or changes EnergyAdTimes; null until
    /// assigned.
    /// </summary>
    public System.Collections.Generic.List<IAnyEnergyAdTimesListener> value;
}
