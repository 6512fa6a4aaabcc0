/*
 * Ui component pairing a song index with a song id.
 */
using Entitas;

[Ui]
public sealed class SongRankSongComponent : IComponent {
    public int songIndex;
    public string songId;
}
