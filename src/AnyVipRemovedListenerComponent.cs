using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AnyVipRemovedListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when any billing entity loses Vip; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IAnyVipRemovedListener> value;
}
