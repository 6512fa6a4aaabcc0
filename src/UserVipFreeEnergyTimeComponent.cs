/*
 * Unique UserState long value, saved by UserStateSystem as vip_free_energy.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[UserState, Unique]
public class UserVipFreeEnergyTimeComponent : IComponent {
    public long value;
}
