using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class KeyVisibleRemovedListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when this entity loses KeyVisible; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IKeyVisibleRemovedListener> value;
}
