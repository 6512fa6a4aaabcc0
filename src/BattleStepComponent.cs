/*
 * Unique Battle-context component pairing a SongId string with a BattleStep value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle, Unique]
public class BattleStepComponent : IComponent
{
	public string SongId;
	public BattleStep Step;
}
