/*
 * Unique Battle-context component holding one integer in value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle, Unique]
public sealed class TotalScoreComponent : IComponent
{
	public int value;
}
