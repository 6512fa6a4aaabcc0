/*
 * Ui component pairing a song index with a song id.
 */
using Entitas;

[Ui]
public class PurchaseSongInfoComponent : IComponent
{
    public int songIndex;
    public string songId;
}
