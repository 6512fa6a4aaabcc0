/*
 * Unique Battle-context flag with no fields that raises a global event when added.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle,Unique,Event(EventTarget.Any)]
public class VideoLoadingComponent : IComponent
{
}
