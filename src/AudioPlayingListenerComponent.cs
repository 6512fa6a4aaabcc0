using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AudioPlayingListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when this entity gets or changes AudioPlaying; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IAudioPlayingListener> value;
}
