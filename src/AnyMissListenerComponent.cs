using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AnyMissListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when any battle entity gets or changes Miss; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IAnyMissListener> value;
}
