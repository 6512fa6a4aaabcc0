using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class UiAnyAssetListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when any UI entity gets or changes Asset; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IUiAnyAssetListener> value;
}
