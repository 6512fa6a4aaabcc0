/*
 * Handles a song-list purchase request. It consumes DoPurchase entities and checks the price
 * against the user's coins, then records the coin change. It marks every song in the bought list
 * as purchased and favorited, shows the purchased panel and logs an analytics event.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class BuySongSystem : ReactiveSystem<SongRecordEntity>
{
	readonly Contexts _contexts;

	public BuySongSystem(Contexts contexts) : base(contexts.songRecord)
	{
		_contexts = contexts;
	}

	protected override ICollector<SongRecordEntity> GetTrigger(IContext<SongRecordEntity> context)
	{
		return context.CreateCollector(SongRecordMatcher.DoPurchase);
	}

	protected override bool Filter(SongRecordEntity entity)
	{
		return entity.hasDoPurchase;
	}

	protected override void Execute(List<SongRecordEntity> entities)
	{
		// Every collected request is flagged for destruction first, including on the early return
		// below; only the first entity's song index and id are used.
		foreach (var songRecord in entities) {
			songRecord.isDestroyed = true;
		}

		var songIndex = entities[0].doPurchase.songIndex;
		var songId = entities[0].doPurchase.songId;

		var songListEntity = _contexts.songList.GetEntityWithSongListItem(songIndex);
		if (songListEntity != null)
		{
			var neededCoins = songListEntity.songListItem.price;
			// Example: with 500 coins and a price of 300 the purchase goes on and coinTo is 200;
			// with a price of 600 the coin panel pops up and nothing is bought.
			if (_contexts.userState.coin.value < neededCoins)
			{
				_contexts.ui.Popup("Ui/Misc/CoinPanel", null);
				return;
			}
        
			var coinfrom = _contexts.userState.coin.value;
			var coinTo = coinfrom - neededCoins;
			
			// The deduction is expressed as an ObtainCoin entity carrying the before and after
			// values, not by writing the coin component here.
			_contexts.userState.CreateEntity().AddObtainCoin(coinfrom, coinTo, CoinChangeWay.BuySong);

			foreach (var mappedSongId in songListEntity.songListItem.songs)
			{
				var songRecord = _contexts.songRecord.GetEntityWithSongRecord(mappedSongId.ToString());
				// Songs already purchased keep their score and stars; missing or unpurchased
				// records are written with zero score and stars.
				if (songRecord == null || !songRecord.songRecord.isPurchased) {
					var score = 0;
					var stars = 0;
					var isFavorited = true;
					var isPurchased = true;
					var hasPlayed = false;
					var hasHpShowed = false;

					(songRecord ?? _contexts.songRecord.CreateEntity()).ReplaceSongRecord(mappedSongId.ToString(),
							score, stars, isFavorited, isPurchased, hasPlayed, hasHpShowed);
				}
			}

			// show purchased panel
			var sb = _contexts.ui.CreateEntity();
			sb.AddPurchaseSongInfo(songIndex, songId);
			_contexts.ui.Popup("Ui/PurchaseSongUI/PurchasedPanel", sb);
            
			var serverLogs = new Dictionary<string, object>();
			serverLogs.Add("song_id", songId);
			serverLogs.Add("cost_coin", neededCoins);
			_contexts.analytics.LogEvent("DormezoBuySongSuccess", serverLogs);
		}
	}
}
