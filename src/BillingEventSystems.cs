using Entitas;

public sealed class BillingEventSystems : Feature {

	/// <summary>
	/// Listeners for the Vip flag are told when it is set and when it is removed.
	/// </summary>
	public BillingEventSystems(Contexts contexts) {
		Add(new BillingDestroyedEventSystem(contexts));
		Add(new AnyVipEventSystem(contexts));
		Add(new AnyVipRemovedEventSystem(contexts));
	}
}
