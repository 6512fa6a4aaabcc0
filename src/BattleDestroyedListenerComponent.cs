/*
 * Entitas component that stores an entity's list of IBattleDestroyedListener objects; the field
 * stays null until assigned.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class BattleDestroyedListenerComponent : Entitas.IComponent
{
    public System.Collections.Generic.List<IBattleDestroyedListener> value;
}
