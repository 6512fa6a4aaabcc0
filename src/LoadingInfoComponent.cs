/*
 * Ui component pairing a song id with a resource count.
 */
using Entitas;

[Ui]
public class LoadingInfoComponent : IComponent
{
    public string songId;

    public int resCount;
}
