using Entitas;

public sealed class ConfigEventSystems : Feature {

	/// <summary>
	/// The only config event is the destroyed one.
	/// </summary>
	public ConfigEventSystems(Contexts contexts) {
		Add(new ConfigDestroyedEventSystem(contexts));
	}
}
