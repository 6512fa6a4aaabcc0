/*
 * Unique Config-context list of LoginRewardConfigModel entries from Sources.Models.Config.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Sources.Models.Config;

[Config, Unique]
public class LoginRewardComponent : IComponent
{
    public List<LoginRewardConfigModel> value;
}
