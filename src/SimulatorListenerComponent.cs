using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class SimulatorListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when this entity gets or changes Simulator; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<ISimulatorListener> value;
}
