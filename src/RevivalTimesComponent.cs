/*
 * Unique Config-context component holding one integer setting in value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Config, Unique]
public class RevivalTimesComponent : IComponent
{
    public int value;
}
