using Entitas;

public sealed class SongRecordEventSystems : Feature {

	/// <summary>
	/// Systems run in the order added here.
	/// </summary>
	public SongRecordEventSystems(Contexts contexts) {
		Add(new SongRecordDestroyedEventSystem(contexts));
		Add(new AnyDoPurchaseEventSystem(contexts));
		Add(new AnySongRecordEventSystem(contexts));
	}
}
