/*
 * Unique Battle-context integer star count that raises a global event when it changes.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle, Unique, Event(EventTarget.Any)]
public sealed class StarsComponent : IComponent
{
	public int value;
}
