/*
 * Unique Battle-context float life value and isAdd flag that raise a global event.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle, Event(EventTarget.Any), Unique]
public sealed class PlayerLifeComponent : IComponent
{
	public float value;
	public bool isAdd;
}
