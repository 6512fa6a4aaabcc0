/*
 * Asset-context long value that raises a global event when it changes.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Asset,Event(EventTarget.Any)]
public class PatchVersionComponent : IComponent
{
	public long value;
}
