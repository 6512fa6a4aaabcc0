/*
 * Unique Game-context flag with no fields, so only its presence matters.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Unique]
public sealed class LiuhaiComponent : IComponent
{
	
}
