/*
 * Unique Battle-context component holding one float in value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle, Unique]
public class EndTimeComponent : IComponent
{
	public float value;
}
