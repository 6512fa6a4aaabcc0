/*
 * Unique Ui component that ObtainStarsSystem fills with unlocked list indices and both star
 * totals.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ui, Unique]
public class NewSongsComponent : IComponent {
    public List<int> songIndexs;
    public int oriStarCount;
    public int nowStarCount;
}
