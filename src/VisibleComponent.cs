/*
 * Ui and Game flag with no fields, raising per-entity events when added and when removed.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ui, Game, Event(EventTarget.Self), Event(EventTarget.Self, EventType.Removed)]
public sealed class VisibleComponent : IComponent
{
	
}
