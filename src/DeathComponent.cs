/*
 * Unique Battle-context component recording an isDead flag, a count and a key index.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle, Unique]
public sealed class DeathComponent : IComponent
{
	public bool isDead;

	public int count;
	
	public int keyIndex;
}
