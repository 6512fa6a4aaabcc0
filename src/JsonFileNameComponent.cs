/*
 * SongLib-context component holding a JSON file name string.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[SongLib]
public class JsonFileNameComponent : IComponent
{
	public string value;
}
