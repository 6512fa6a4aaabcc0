using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class KeyAutoPlayListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when this entity gets KeyAutoPlay; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IKeyAutoPlayListener> value;
}
