/*
 * One record per song, keyed by the songId primary index; the Any event notifies listeners on each
 * add or replace, and SongRecordSystem collects the same changes to save them.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[SongRecord]
[Event(EventTarget.Any)]
public class SongRecordComponent : IComponent {
	[PrimaryEntityIndex]
	public string songId;
    public int score;
    public int stars;
    public bool isFavorited;
    public bool isPurchased;
    public bool hasPlayed;
    public bool hasHpShowed;
}
