using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class SortOrderListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when this entity gets or changes SortOrder; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<ISortOrderListener> value;
}
