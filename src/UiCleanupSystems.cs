/// <summary>
/// Bundles the Ui cleanup steps, here only destroying entities flagged Destroyed.
/// </summary>
public sealed class UiCleanupSystems : Feature {
    public UiCleanupSystems(Contexts contexts) {
        Add(new DestroyDestroyedUiSystem(contexts));
    }
}
