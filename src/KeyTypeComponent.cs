/*
 * Key-context component holding a single KeyType value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Key]
public sealed class KeyTypeComponent : IComponent
{
    public KeyType type;
}
