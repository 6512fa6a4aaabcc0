/*
 * SongLib-context component holding an array of floats in value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[SongLib]
public class SpeedComponent : IComponent
{
	public float[] value;
}
