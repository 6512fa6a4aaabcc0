/// <summary>
/// Feature that runs the Key context's cleanup, destroying flagged key entities.
/// </summary>
public sealed class KeyCleanupSystems : Feature {

	public KeyCleanupSystems(Contexts contexts) {
        Add(new DestroyDestroyedKeySystem(contexts));
    }
}
