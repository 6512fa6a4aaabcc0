/*
 * Key-context Road, Vector3 destination and float Duration that raise a global event when set.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

[Key, Event(EventTarget.Any)]
public sealed class GuideHandMoveComponent : IComponent
{
	public int Road;
	
	public Vector3 DestPos;

	public float Duration;
}
