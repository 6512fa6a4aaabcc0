/*
 * Input-context ad place id string that raises a generated per-entity event when set.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Input, Event(EventTarget.Self)]
public sealed class AdClosedComponent : IComponent
{
    public string adPlaceId;
}
