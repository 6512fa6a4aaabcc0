/*
 * Key-context Road, X coordinate, Duration and OnComplete callback that raise a global event when
 * set.
 */
using System;
using Entitas.CodeGeneration.Attributes;
using Entitas;

[Key, Event(EventTarget.Any)]
public sealed class GuideHandMoveXComponent: IComponent
{
	public int Road;
	
	public float X;

	public float Duration;

	public Action OnComplete;
}
