/*
 * Unique Battle-context integer in value, with the class declared as MoreHpComponent.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle, Unique]
public class MoreHpComponent : IComponent
{
	public int value;
}
