using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AdClosedListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when this entity gets or changes AdClosed; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IAdClosedListener> value;
}
