/*
 * Key-context list of roads plus a KeyIndex, raising a global event when set.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Key, Event(EventTarget.Any)]
public sealed class GuideHandShowComponent : IComponent
{
	public List<int> Roads;

	public int KeyIndex;
}
