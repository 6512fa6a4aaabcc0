using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AnyKeyTouchedListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when any key entity gets or changes KeyTouched; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IAnyKeyTouchedListener> value;
}
