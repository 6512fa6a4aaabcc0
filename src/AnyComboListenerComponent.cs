using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AnyComboListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when any battle entity gets or changes Combo; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IAnyComboListener> value;
}
