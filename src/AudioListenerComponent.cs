using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AudioListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when this entity gets or changes Audio; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IAudioListener> value;
}
