using Entitas;

public sealed class InputEventSystems : Feature {

	/// <summary>
	/// Systems run in the order added here.
	/// </summary>
	public InputEventSystems(Contexts contexts) {
		Add(new AdClosedEventSystem(contexts));
		Add(new AdRewardedEventSystem(contexts));
		Add(new InputDestroyedEventSystem(contexts));
	}
}
