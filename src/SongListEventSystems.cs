using Entitas;

public sealed class SongListEventSystems : Feature {

	/// <summary>
	/// The only song-list event is the destroyed one.
	/// </summary>
	public SongListEventSystems(Contexts contexts) {
		Add(new SongListDestroyedEventSystem(contexts));
	}
}
