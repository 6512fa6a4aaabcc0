using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AnyCurrentLangListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when any UI entity gets or changes CurrentLang; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IAnyCurrentLangListener> value;
}
