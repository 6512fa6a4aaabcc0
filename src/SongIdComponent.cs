/*
 * Song id string in the SongLib and Input contexts, primary-indexed to one entity per id.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[SongLib,Input]
public class SongIdComponent : IComponent
{
	[PrimaryEntityIndex]
	public string	value;
}
