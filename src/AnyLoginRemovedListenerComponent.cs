using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AnyLoginRemovedListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when any login entity loses Login; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IAnyLoginRemovedListener> value;
}
