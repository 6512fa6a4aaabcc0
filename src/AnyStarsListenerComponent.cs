using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AnyStarsListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when any battle entity gets or changes Stars; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IAnyStarsListener> value;
}
