/*
 * Gathers the battle event systems into one Entitas Feature and builds each from the same
 * Contexts. When the feature runs, they run in the order of these Add calls, so listeners handled
 * by earlier entries hear about their changes before listeners handled by later ones.
 */
using Entitas;

public sealed class BattleEventSystems : Feature {

	/// <summary>
	/// Systems run in the order added here; the position event has priority 1, so it comes last.
	/// </summary>
	public BattleEventSystems(Contexts contexts) {
		Add(new BattleAnyAssetEventSystem(contexts));
		Add(new AudioEventSystem(contexts));
		Add(new AudioPlayingEventSystem(contexts));
		Add(new AudioPlayingRemovedEventSystem(contexts));
		Add(new AnyBattleStateEventSystem(contexts));
		Add(new AnyComboEventSystem(contexts));
		Add(new BattleDestroyedEventSystem(contexts));
		Add(new AnyMissEventSystem(contexts));
		Add(new AnyPlayerLifeEventSystem(contexts));
		Add(new AnyProgressEventSystem(contexts));
		Add(new AnyScoreEventSystem(contexts));
		Add(new SimulatorEventSystem(contexts));
		Add(new AnyStarsEventSystem(contexts));
		Add(new VideoEventSystem(contexts));
		Add(new VideoRemovedEventSystem(contexts));
		Add(new AnyVideoLoadingEventSystem(contexts));
		Add(new BattlePositionEventSystem(contexts));
	}
}
