/*
 * SongList entity primary-indexed by index, holding a price, unlockStars, an integer songs array
 * and an isvip flag.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[SongList]
public class SongListItemComponent : IComponent {

    [PrimaryEntityIndex]
    public int index;
	
	public int price;

    public int unlockStars;

    public int[] songs;
	
	public bool isvip;
}
