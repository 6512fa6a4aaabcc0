/*
 * Unique Battle-context component holding one song id string.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle, Unique]
public class PlaySongIdComponent: IComponent
{
	public string value;
}
