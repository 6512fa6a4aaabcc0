/*
 * Entitas component that stores an entity's list of IInputDestroyedListener objects; the field
 * stays null until assigned.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class InputDestroyedListenerComponent : Entitas.IComponent
{
    public System.Collections.Generic.List<IInputDestroyedListener> value;
}
