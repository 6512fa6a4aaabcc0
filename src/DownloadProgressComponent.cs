/*
 * Asset-context float value that raises a global event when it changes.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Asset,Event(EventTarget.Any)]
public class DownloadProgressComponent : IComponent
{
	public float value;
}
