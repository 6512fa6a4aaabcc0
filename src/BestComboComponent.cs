/*
 * Unique Battle-context component recording a combo count and its ComboType.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle, Unique]
public class BestComboComponent : IComponent
{
	public int count;
	public ComboType comboType;
}
