/*
 * Entitas component that stores an entity's list of IGameDestroyedListener objects; the field
 * stays null until assigned.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class GameDestroyedListenerComponent : Entitas.IComponent
{
    public System.Collections.Generic.List<IGameDestroyedListener> value;
}
