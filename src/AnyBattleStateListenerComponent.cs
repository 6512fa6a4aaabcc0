using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AnyBattleStateListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when any battle entity gets or changes BattleState; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IAnyBattleStateListener> value;
}
