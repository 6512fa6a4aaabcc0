/*
 * Integer id for Game and Ui entities, primary-indexed so each id resolves to one entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Ui]
public class IdComponent : IComponent
{
	[PrimaryEntityIndex]
	public int value;
}
