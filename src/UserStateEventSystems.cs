/*
 * Groups the user-state event systems, run in the listed order: coin events first, then destroyed,
 * then energy, play-time and star events.
 */
using Entitas;

public sealed class UserStateEventSystems : Feature {

	public UserStateEventSystems(Contexts contexts) {
		Add(new AnyCoinEventSystem(contexts));
		Add(new AnyCoinAdTimesEventSystem(contexts));
		Add(new UserStateDestroyedEventSystem(contexts));
		Add(new AnyEnergyEventSystem(contexts));
		Add(new AnyEnergyAdTimesEventSystem(contexts));
		Add(new AnyEnergyTimestampEventSystem(contexts));
		Add(new AnyObtainCoinEventSystem(contexts));
		Add(new AnyTotalPlayTimesEventSystem(contexts));
		Add(new AnyTotalStarsEventSystem(contexts));
	}
}
