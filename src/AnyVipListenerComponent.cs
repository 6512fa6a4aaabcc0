using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AnyVipListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when any billing entity gets Vip; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IAnyVipListener> value;
}
