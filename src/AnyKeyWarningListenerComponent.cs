using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AnyKeyWarningListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when any key entity gets KeyWarning; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IAnyKeyWarningListener> value;
}
