/*
 * Unique Battle-context video id and float time, with per-entity events on add and removal.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle,Unique,Event(EventTarget.Self),Event(EventTarget.Self,EventType.Removed)]
public class VideoComponent : IComponent
{
	public string youtubeID;
	public float time;
}
