/*
 * Integer parent value for Key, Ui and Game entities, evented on add and removal. Its entity index
 * can return every entity that shares a parent value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Key, Ui, Game, Event(EventTarget.Self), Event(EventTarget.Self, EventType.Removed)]
public sealed class ParentComponent : IComponent
{
	[EntityIndex]
	public int value;
}
