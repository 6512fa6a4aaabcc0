using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class KeyPositionListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when this entity gets or changes Position; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IKeyPositionListener> value;
}
