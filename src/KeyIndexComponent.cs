/*
 * Key-context integer index, primary-indexed so each value maps to one entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Key]
public sealed class KeyIndexComponent : IComponent
{
    [PrimaryEntityIndex]
    public int value;
}
