/*
 * Key-context flag with no fields that raises a global event when added.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Key, Event(EventTarget.Any)]
public sealed class KeyWarningComponent : IComponent
{
    
}
