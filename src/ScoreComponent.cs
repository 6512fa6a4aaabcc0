/*
 * Unique Battle-context integer score that raises a global event when it changes.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle, Unique, Event(EventTarget.Any)]
public class ScoreComponent : IComponent
{
    public int value;
}
