/*
 * Asset name shared by the Key, Ui, Battle and Game contexts. It raises a global event, and its
 * entity index can return many entities for one name.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Key, Ui, Battle, Game, Event(EventTarget.Any)]
public sealed class AssetComponent : IComponent
{
	[EntityIndex]
	public string name;
}
