/*
 * Entitas component that stores an entity's list of IAnyProgressListener objects; the field stays
 * null until assigned.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AnyProgressListenerComponent : Entitas.IComponent
{
    public System.Collections.Generic.List<IAnyProgressListener> value;
}
