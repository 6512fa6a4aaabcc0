using Entitas;

public sealed class GameEventSystems : Feature {

	/// <summary>
	/// Systems run in the order added here; the position event has priority 1, so it comes last.
	/// </summary>
	public GameEventSystems(Contexts contexts) {
		Add(new GameAnyAssetEventSystem(contexts));
		Add(new GameDestroyedEventSystem(contexts));
		Add(new GameParentEventSystem(contexts));
		Add(new GameParentRemovedEventSystem(contexts));
		Add(new GameVisibleEventSystem(contexts));
		Add(new GameVisibleRemovedEventSystem(contexts));
		Add(new GamePositionEventSystem(contexts));
	}
}
