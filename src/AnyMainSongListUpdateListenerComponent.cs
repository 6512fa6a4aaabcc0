using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AnyMainSongListUpdateListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when any UI entity gets MainSongListUpdate; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IAnyMainSongListUpdateListener> value;
}
