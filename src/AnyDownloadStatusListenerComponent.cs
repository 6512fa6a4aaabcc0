using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AnyDownloadStatusListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when any asset entity gets or changes DownloadStatus; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IAnyDownloadStatusListener> value;
}
