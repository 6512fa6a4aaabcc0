/*
 * Unique Config-context setting, held as a long rather than an int.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Config, Unique]
public class EnergyRecoverTimeComponent : IComponent
{
    public long value;
}
