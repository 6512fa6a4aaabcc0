/*
 * Analytics-context component carrying one event name string.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Analytics]
public class EventNameComponent : IComponent
{
	public string value;
}
