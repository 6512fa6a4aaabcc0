/*
 * Groups the user-info event systems; they run in the listed order, so destroyed listeners are
 * notified before avatar and name events.
 */
using Entitas;

public sealed class UserInfoEventSystems : Feature {

	public UserInfoEventSystems(Contexts contexts) {
		Add(new UserInfoDestroyedEventSystem(contexts));
		Add(new AnyUserAvatarEventSystem(contexts));
		Add(new AnyUserAvatarRemovedEventSystem(contexts));
		Add(new AnyUserNameEventSystem(contexts));
		Add(new AnyUserNameRemovedEventSystem(contexts));
	}
}
