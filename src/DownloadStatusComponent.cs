/*
 * Asset-context Status value that raises a global event when it changes.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Asset,Event(EventTarget.Any)]
public class DownloadStatusComponent : IComponent
{
	public Status value;
}
