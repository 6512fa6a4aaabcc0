/*
 * Unique Battle-context enum state that raises a global event, so any listener sees each change.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle, Unique, Event(EventTarget.Any)]
public sealed class BattleStateComponent : IComponent
{
    /// <summary>
    /// When no state is assigned, it starts as Ready rather than None, the enum's first member.
    /// </summary>
    public State state = State.Ready;

    public enum State
    {
        None,
        Ready,
        Loading,
        CD,
        Playing,
        Pause,
        GameOver,
        Result,
        GameEnd
    }
}
