/*
 * Key-context boolean touched value that raises a global event when it changes.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Key, Event(EventTarget.Any)]
public sealed class KeyTouchedComponent : IComponent
{
	public bool value;
}
