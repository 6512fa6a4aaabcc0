using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AnyLoginListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when any login entity gets Login; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IAnyLoginListener> value;
}
