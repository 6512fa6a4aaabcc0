using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class KeyVisibleListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when this entity gets or changes KeyVisible; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IKeyVisibleListener> value;
}
