/*
 * Persists song records. Whenever any SongRecord component is added or replaced, it serializes
 * every record into a "song_records" map and saves it under the "SongRecord" storage key.
 * Initialize loads that same key back through UserData.ReplaceSongRecord.
 */
using System.Collections.Generic;
using Entitas;

public class SongRecordSystem : ReactiveSystem<SongRecordEntity>, IInitializeSystem
{
	readonly Contexts _contexts;
	/// <summary>
	/// False only when the constructor finds non-empty stored records. The first batch of changes,
	/// the one produced by loading them in Initialize, is then not written back, and the flag turns
	/// true.
	/// </summary>
	bool isAutoSave;

	public SongRecordSystem(Contexts contexts) : base(contexts.songRecord)
	{
		_contexts = contexts;

		// 判斷有否返回紀錄
		Dictionary<string, object> _songRecordDataJson = Services.Storage.GetDataWithKey("SongRecord");
		// Missing data, a missing "song_records" entry or an empty one all enable saving from the
		// first batch on.
		if (_songRecordDataJson == null)
		{
			isAutoSave = true;
			return;
		}

		object obj;
		if (_songRecordDataJson.TryGetValue("song_records", out obj))
		{
			if ((obj as Dictionary<string, object>).Count == 0)
			{
				isAutoSave = true;
				return;
			}
		}
		else
		{
			isAutoSave = true;
			return;
		}
	}

	protected override ICollector<SongRecordEntity> GetTrigger(IContext<SongRecordEntity> context)
	{
		return context.CreateCollector(SongRecordMatcher.SongRecord);
	}

	protected override bool Filter(SongRecordEntity entity)
	{
		return true;
	}

	protected override void Execute(List<SongRecordEntity> entities)
	{
		if (isAutoSave)
		{
			// A DoNotSave value of true skips exactly one save and is removed; CleanSongRecord
			// sets it so its reset batch is not persisted.
			if (_contexts.songRecord.hasDoNotSave && _contexts.songRecord.doNotSave.Value)
			{
				_contexts.songRecord.RemoveDoNotSave();
				return;
			}

			Dictionary<string, object> _songRecordDataJson = new Dictionary<string, object>();

			Dictionary<string, Dictionary<string, object>> _songRecordsJson = new Dictionary<string, Dictionary<string, object>>(); 
			// Saves the whole set, not just the changed entities; the primary index on songId
			// keeps the dictionary keys unique.
			var group = _contexts.songRecord.GetEntities(SongRecordMatcher.SongRecord);
			foreach (var songRecordEntity in group)
			{
				Dictionary<string, object> songRecordJson = new Dictionary<string, object>();
				songRecordJson.Add("score", songRecordEntity.songRecord.score);
				songRecordJson.Add("stars", songRecordEntity.songRecord.stars);
				songRecordJson.Add("isFavorited", songRecordEntity.songRecord.isFavorited);
				songRecordJson.Add("isPurchased", songRecordEntity.songRecord.isPurchased);
				songRecordJson.Add("hasPlayed", songRecordEntity.songRecord.hasPlayed);
				songRecordJson.Add("hasHpShowed", songRecordEntity.songRecord.hasHpShowed);
				_songRecordsJson.Add(songRecordEntity.songRecord.songId, songRecordJson);
			}

			_songRecordDataJson["song_records"] = _songRecordsJson;

			Services.Storage.SaveData("SongRecord", _songRecordDataJson);
		}
		else
		{
			isAutoSave = true;
		}
	}

	public void Initialize()
	{
		Dictionary<string, object> _songRecordDataJson = Services.Storage.GetDataWithKey("SongRecord");

		if (_songRecordDataJson != null) {
			
			UserData.ReplaceSongRecord(_songRecordDataJson);
		}
	}
}
