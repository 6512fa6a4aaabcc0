using Entitas;

public sealed class SongLibEventSystems : Feature {

	/// <summary>
	/// The only song-library event is the destroyed one.
	/// </summary>
	public SongLibEventSystems(Contexts contexts) {
		Add(new SongLibDestroyedEventSystem(contexts));
	}
}
