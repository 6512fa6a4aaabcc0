/*
 * Key-context component holding an isLeft flag, a width, a height and an integer duration.
 */
using Entitas;
using Entitas.CodeGeneration;
using Entitas.CodeGeneration.Attributes;

[Key]
public class LongSwipingKeyInfoComponent : IComponent
{
	public bool isLeft;

	public float width;

	public float height;

	public int duration;
}
