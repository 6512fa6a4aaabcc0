using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class BillingDestroyedListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when this entity gets Destroyed; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IBillingDestroyedListener> value;
}
