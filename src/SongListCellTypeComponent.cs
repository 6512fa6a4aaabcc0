/*
 * SongList-context component pairing a CellType with an integer level.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[SongList]
public class SongListCellTypeComponent : IComponent {
    public CellType cellType;

    public int level;
}
