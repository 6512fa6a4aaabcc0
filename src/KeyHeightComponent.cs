/*
 * Key-context component holding one float height value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Key]
public sealed class KeyHeightComponent : IComponent
{
    public float value;
}
