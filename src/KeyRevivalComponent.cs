/*
 * Key-context flag with no fields that raises a per-entity event when added.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Key, Event(EventTarget.Self)]
public sealed class KeyRevivalComponent : IComponent
{
}
