/*
 * Battle-context integer that is not Unique, so several entities may carry it.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle]
public sealed class SimulatorSpeedMultipleComponent : IComponent
{
    public int value;
}
