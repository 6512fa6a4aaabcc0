/*
 * Unique UserState boolean, saved by UserStateSystem under vibrate_setting.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[UserState, Unique]
public class VibrateSettingComponent : IComponent {
    public bool value;
}
