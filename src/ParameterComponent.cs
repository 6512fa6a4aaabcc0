/*
 * Analytics-context dictionary mapping string keys to boxed object values.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Analytics]
public class ParameterComponent : IComponent
{
	public Dictionary<string, object> value;
}
