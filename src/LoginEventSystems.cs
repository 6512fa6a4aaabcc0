using Entitas;

public sealed class LoginEventSystems : Feature {

	/// <summary>
	/// The removed system runs after the added one.
	/// </summary>
	public LoginEventSystems(Contexts contexts) {
		Add(new AnyLoginEventSystem(contexts));
		Add(new AnyLoginRemovedEventSystem(contexts));
	}
}
