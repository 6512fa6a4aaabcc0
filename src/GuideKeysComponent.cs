/*
 * SongLib-context component holding an integer array in value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[SongLib]
public class GuideKeysComponent : IComponent
{
    public int[] value;
}
