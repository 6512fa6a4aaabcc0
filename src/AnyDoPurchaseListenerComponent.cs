using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AnyDoPurchaseListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when any song-record entity gets or changes DoPurchase; null until
    /// assigned.
    /// </summary>
    public System.Collections.Generic.List<IAnyDoPurchaseListener> value;
}
