/*
 * Battle-context audio name that raises a generated per-entity event when set.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle, Event(EventTarget.Self)]
public sealed class AudioComponent : IComponent
{
	public string name;
}
