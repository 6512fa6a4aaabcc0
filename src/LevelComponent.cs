/*
 * SongLib-context component holding one integer level value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[SongLib]
public class LevelComponent : IComponent
{
	public int value;
}
