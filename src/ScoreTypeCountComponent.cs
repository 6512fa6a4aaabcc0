/*
 * Unique Battle-context counters for perfect, great and good results.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle, Unique]
public class ScoreTypeCountComponent : IComponent
{
	public int perfectCount;
	
	public int greatCount;
	
	public int goodCount;
}
