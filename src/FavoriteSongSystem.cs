/*
 * Applies favorite toggles: each DoFavorite request entity is destroyed, and its flag is copied to
 * the record of every song in the referenced song list, after which the collection list is asked
 * to refresh.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// 收藏歌曲
/// </summary>
public class FavoriteSongSystem : ReactiveSystem<SongRecordEntity>
{
	readonly Contexts _contexts;

	public FavoriteSongSystem(Contexts contexts) : base(contexts.songRecord)
	{
		_contexts = contexts;
	}

	protected override ICollector<SongRecordEntity> GetTrigger(IContext<SongRecordEntity> context)
	{
		return context.CreateCollector(SongRecordMatcher.DoFavorite);
	}

	protected override bool Filter(SongRecordEntity entity)
	{
		return entity.hasDoFavorite;
	}

	protected override void Execute(List<SongRecordEntity> entities)
	{
		foreach (var songRecord in entities) {
			songRecord.isDestroyed = true;
			
			var songIndex = songRecord.doFavorite.songIndex;
			var songId = songRecord.doFavorite.songId;
			var isFavorite = songRecord.doFavorite.isFavorite;
		
			var songListEntity = _contexts.songList.GetEntityWithSongListItem(songIndex);
			if (songListEntity != null)
			{
				foreach (var mappedSongId in songListEntity.songListItem.songs)
				{
					var entity = _contexts.songRecord.GetEntityWithSongRecord(mappedSongId.ToString());
					// An existing record keeps its score, stars, purchase and play state; only the
					// favorite flag changes.
					if (entity != null)
					{
						int score = entity.songRecord.score;
						int stars = entity.songRecord.stars;
						var isFavorited = isFavorite;
						var isPurchased = entity.songRecord.isPurchased;
						var hasPlayed = entity.songRecord.hasPlayed;
						var hasHpShowed = entity.songRecord.hasHpShowed;
					
						entity.ReplaceSongRecord(mappedSongId.ToString(), score, stars, isFavorited, isPurchased, hasPlayed, hasHpShowed);
					}
					else
					{
						// A song with no record yet gets a fresh one, counted as purchased, with
						// zero score and stars.
						int score = 0;
						int stars = 0;
						var isFavorited = isFavorite;
						var isPurchased = true;
						var hasPlayed = false;
						var hasHpShowed = false;
						_contexts.songRecord.CreateEntity().AddSongRecord(mappedSongId.ToString(), score, stars, isFavorited, isPurchased, hasPlayed, hasHpShowed);
					}
				}
			}
		}

		// Set once after all requests are applied, not once per request.
		_contexts.ui.isRefreshCollectionList = true;
	}
}
