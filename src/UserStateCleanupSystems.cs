/*
 * Bundles DestroyDestroyedUserStateSystem, its one system, into an Entitas Feature for UserState.
 */
using Entitas;

public sealed class UserStateCleanupSystems : Feature {

	public UserStateCleanupSystems(Contexts contexts) {
		Add(new DestroyDestroyedUserStateSystem(contexts));
	}
}
