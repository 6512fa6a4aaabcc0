/*
 * Unique Battle-context float value that raises a global event when it changes.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle, Unique, Event(EventTarget.Any)]
public sealed class ProgressComponent : IComponent
{
	public float value;
}
