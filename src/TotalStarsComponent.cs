/*
 * Unique UserState star total with any-listener events, replaced by ObtainStarsSystem.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[UserState, Unique, Event(EventTarget.Any)]
public sealed class TotalStarsComponent : IComponent {
    public int value;
}
