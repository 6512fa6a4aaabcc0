/*
 * Unique Config-context component holding a list of integers in value.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Config, Unique]
public class AddCoinByWatchAdComponent : IComponent
{
    public List<int> value;
}
