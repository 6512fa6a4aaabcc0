/*
 * Unique Battle-context component holding one float in Time.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle,Unique]
public class VideoSeekToComponent : IComponent
{
	public float Time;
}
