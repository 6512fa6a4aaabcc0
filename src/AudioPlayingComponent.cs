/*
 * Battle-context float time with generated per-entity events on both add and removal.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle, Event(EventTarget.Self), Event(EventTarget.Self, EventType.Removed)]
public sealed class AudioPlayingComponent : IComponent
{
	public float time;
}
