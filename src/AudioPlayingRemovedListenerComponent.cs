using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AudioPlayingRemovedListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when this entity loses AudioPlaying; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IAudioPlayingRemovedListener> value;
}
