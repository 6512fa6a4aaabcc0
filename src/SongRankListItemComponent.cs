/*
 * Ui component holding one ranking row, with every field stored as a string.
 */
using Entitas;

[Ui]
public sealed class SongRankListItemComponent : IComponent {
    public string rank;
    public string score;
    public string stars;
    public string name;
    public string headUrl;
    public string uid;
}
