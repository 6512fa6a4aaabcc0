using Entitas;
using Entitas.CodeGeneration.Attributes;

[Config, Unique]
public class VipCoinAdditionComponent : IComponent
{
    /// <summary>
    /// Extra coins per star for a VIP on the result screen.
    /// </summary>
    public int value;
}
