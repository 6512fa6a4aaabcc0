/*
 * SongLib-context component holding a single author string in value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[SongLib]
public class AuthorComponent : IComponent
{
	public string value;
}
