/*
 * SongLib-context component holding one integer in value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[SongLib]
public class LifeComponent : IComponent
{
	public int value;
}
