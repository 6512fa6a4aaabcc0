using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class VideoRemovedListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when this entity loses Video; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IVideoRemovedListener> value;
}
