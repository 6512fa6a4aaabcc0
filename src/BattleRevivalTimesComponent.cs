/*
 * Unique Battle-context component holding one integer counter in value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle, Unique]
public class BattleRevivalTimesComponent : IComponent
{
	public int value;
}
