using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class UiParentListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when this entity gets or changes Parent; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IUiParentListener> value;
}
