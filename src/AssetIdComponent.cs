/*
 * Asset-context string id with a primary index, so each value resolves to one entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Asset]
public class AssetIdComponent : IComponent
{
	[PrimaryEntityIndex]
	public string value;
}
