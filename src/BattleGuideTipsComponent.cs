/*
 * Holds a SongModel on an entity of the Ui context.
 */
using Entitas;

[Ui]
public class BattleGuideTipsComponent : IComponent {
    public SongModel value;
}
