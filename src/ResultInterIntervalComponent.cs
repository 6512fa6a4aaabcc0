/*
 * Unique Config-context list of ResultInterAdConfigModel entries from Sources.Models.Config.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Sources.Models.Config;

[Config,Unique]
public class ResultInterIntervalComponent : IComponent
{
    public List<ResultInterAdConfigModel> value;
}
