using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AnyDownloadProgressListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when any asset entity gets or changes DownloadProgress; null until
    /// assigned.
    /// </summary>
    public System.Collections.Generic.List<IAnyDownloadProgressListener> value;
}
