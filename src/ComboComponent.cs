/*
 * Unique Battle-context combo count and ComboType that raise a global change event.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle, Unique, Event(EventTarget.Any)]
public class ComboComponent : IComponent
{
	public int count;
	
	public ComboType comboType;
}
