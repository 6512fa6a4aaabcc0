/*
 * Vector3 position for Battle, Game and Key entities. Its per-entity added event is declared with
 * priority 1.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

[Battle, Event(EventTarget.Self, EventType.Added, 1), Game, Key]
public sealed class PositionComponent : IComponent
{
    public Vector3 value;
}
