using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AnySongRecordListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when any song-record entity gets or changes SongRecord; null until
    /// assigned.
    /// </summary>
    public System.Collections.Generic.List<IAnySongRecordListener> value;
}
