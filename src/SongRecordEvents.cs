/*
 * Request components for favoriting and buying a song list, consumed by FavoriteSongSystem and
 * BuySongSystem; songIndex selects the song list item.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[SongRecord]
public class DoFavoriteComponent : IComponent
{
	public int songIndex;
	public string songId;
	public bool isFavorite;
}

[SongRecord]
[Event(EventTarget.Any)]
public class DoPurchaseComponent : IComponent {
	public int songIndex;
	public string songId;
}
