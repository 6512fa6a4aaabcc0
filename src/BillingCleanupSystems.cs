/// <summary>
/// Bundles billing cleanup into one Entitas feature that holds a single system,
/// DestroyDestroyedBillingSystem, built from the shared contexts.
/// </summary>
public sealed class BillingCleanupSystems : Feature {

    public BillingCleanupSystems(Contexts contexts) {
        Add(new DestroyDestroyedBillingSystem(contexts));
    }
}
