/*
 * SongLib-context string in value, with the class declared as YoutubeIDComponent.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[SongLib]
public class YoutubeIDComponent : IComponent
{
	public string value;
}
