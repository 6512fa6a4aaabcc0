/*
 * SongLib-context component holding one picture string.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[SongLib]
public class PictureComponent : IComponent
{
	public string value;
}
