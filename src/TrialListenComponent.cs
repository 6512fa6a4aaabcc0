/*
 * Unique UserState boolean, saved by UserStateSystem under trial_listen.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[UserState, Unique]
public class TrialListenComponent : IComponent {
    public bool value;
}
