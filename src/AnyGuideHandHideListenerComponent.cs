using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AnyGuideHandHideListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when any key entity gets or changes GuideHandHide; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IAnyGuideHandHideListener> value;
}
