/*
 * Key-context component holding one boolean in value.
 */
using Entitas;
using Entitas.CodeGeneration;
using Entitas.CodeGeneration.Attributes;

[Key]
public class SingleSwipingKeyDirectComponent : IComponent
{
	public bool value;
}
