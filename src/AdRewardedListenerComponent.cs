using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AdRewardedListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when this entity gets or changes AdRewarded; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IAdRewardedListener> value;
}
