using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AnyVideoLoadingListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when any battle entity gets VideoLoading; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IAnyVideoLoadingListener> value;
}
