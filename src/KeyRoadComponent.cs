/*
 * Key-context component holding one integer road value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Key]
public sealed class KeyRoadComponent:IComponent
{
    public int value;
}
