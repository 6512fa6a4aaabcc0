/*
 * Unique UserState counter with any-listener events; UserStateSystem saves it as total_play_times.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[UserState, Unique, Event(EventTarget.Any)]
public sealed class TotalPlayTimesComponent : IComponent {
    public int value;
}
