/*
 * Entitas component that holds an entity's IAnyScoreListener list, which stays null until a list
 * is assigned.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AnyScoreListenerComponent : Entitas.IComponent
{
    public System.Collections.Generic.List<IAnyScoreListener> value;
}
