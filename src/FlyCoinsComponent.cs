/*
 * Unique Ui component holding a starting coin count and a playAnim flag.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ui,Unique]
public class FlyCoinsComponent : IComponent
{
    public int oriCoins;
    public bool playAnim;
}
