/*
 * SongLib-context component holding one name string in value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[SongLib]
public class NameComponent : IComponent
{
	public string value;
}
