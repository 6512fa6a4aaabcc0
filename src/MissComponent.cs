/*
 * Unique Battle-context miss count that raises a global event when it changes.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle, Unique, Event(EventTarget.Any)]
public class MissComponent : IComponent
{
	public int count;
}
