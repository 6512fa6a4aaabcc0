/*
 * Unique Ui component holding a starting star count and a playAnim flag.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ui, Unique]
public class FlyStarsComponent : IComponent
{
    public int oriStars;
    public bool playAnim;
}
