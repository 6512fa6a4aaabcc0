/*
 * Unique Battle-context flag with no fields, so only its presence matters.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle,Unique]
public class VideoLoadSuccessComponent : IComponent
{
	
}
