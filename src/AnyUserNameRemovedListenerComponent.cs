using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AnyUserNameRemovedListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when any user-info entity loses UserName; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IAnyUserNameRemovedListener> value;
}
