/*
 * Key-context visible boolean with generated per-entity events on both add and removal.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Key, Event(EventTarget.Self), Event(EventTarget.Self, EventType.Removed)]
public sealed class KeyVisibleComponent : IComponent
{
    public bool visible;
}
