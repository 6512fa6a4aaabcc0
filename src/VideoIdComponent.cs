/*
 * Unique Battle-context component holding one string in YoutubeID.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle,Unique]
public class VideoIdComponent:IComponent
{
	public string YoutubeID;
}
