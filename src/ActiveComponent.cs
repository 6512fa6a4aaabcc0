/*
 * Key-context boolean value; changing it raises a generated per-entity event.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Key, Event(EventTarget.Self)]
public sealed class ActiveComponent : IComponent
{
	public bool value;
}
