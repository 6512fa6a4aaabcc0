/*
 * Ui-context integer sort order that raises a per-entity event when set.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ui, Event(EventTarget.Self)]
public sealed class SortOrderComponent : IComponent
{
	public int value;
}
