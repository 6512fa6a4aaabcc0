/*
 * Asset-context component holding one long in value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Asset]
public class LocalVersionComponent : IComponent
{
	public long value;
}
