/*
 * Bundles event systems into one Feature, so executing the Feature runs each of them in the order
 * listed.
 */
using Entitas;

public sealed class KeyEventSystems : Feature {

	/// <summary>
	/// Systems run in the order added here; the position event has priority 1, so it comes last.
	/// </summary>
	public KeyEventSystems(Contexts contexts) {
		// Each constructor takes the shared Contexts; the systems are created once here and reused
		// on every execution.
		Add(new ActiveEventSystem(contexts));
		Add(new KeyAnyAssetEventSystem(contexts));
		Add(new KeyDestroyedEventSystem(contexts));
		Add(new AnyGuideHandHideEventSystem(contexts));
		Add(new AnyGuideHandMoveEventSystem(contexts));
		Add(new AnyGuideHandMoveXEventSystem(contexts));
		Add(new AnyGuideHandShowEventSystem(contexts));
		Add(new KeyAutoPlayEventSystem(contexts));
		Add(new KeyMissEventSystem(contexts));
		Add(new KeyRevivalEventSystem(contexts));
		Add(new AnyKeyTouchedEventSystem(contexts));
		Add(new KeyVisibleEventSystem(contexts));
		Add(new KeyVisibleRemovedEventSystem(contexts));
		Add(new AnyKeyWarningEventSystem(contexts));
		Add(new KeyParentEventSystem(contexts));
		Add(new KeyParentRemovedEventSystem(contexts));
		// Anything added after this line would run after position updates.
		Add(new KeyPositionEventSystem(contexts));
	}
}
