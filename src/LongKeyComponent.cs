/*
 * Key-context component holding an integer touch id and an isTouching flag.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Key]
public class LongKeyComponent : IComponent
{
	public int touchId;

	public bool isTouching;
}
