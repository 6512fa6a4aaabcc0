/*
 * Reactive system that calls every destroyed listener attached to a user-info entity once its
 * Destroyed flag is set. Filter skips entities whose flag was cleared before the run or that hold
 * no listener component. Listeners are copied into a reused buffer before the calls, so a callback
 * may change the stored list.
 */
using System.Collections.Generic;
using Entitas;

public sealed class UserInfoDestroyedEventSystem : ReactiveSystem<UserInfoEntity> {

	readonly List<IUserInfoDestroyedListener> _listenerBuffer;

	public UserInfoDestroyedEventSystem(Contexts contexts) : base(contexts.userInfo) {
		_listenerBuffer = new List<IUserInfoDestroyedListener>();
	}

	protected override ICollector<UserInfoEntity> GetTrigger(IContext<UserInfoEntity> context) {
		return context.CreateCollector(UserInfoMatcher.Destroyed.Added());
	}

	protected override bool Filter(UserInfoEntity entity) {
		return entity.isDestroyed && entity.hasUserInfoDestroyedListener;
	}

	protected override void Execute(List<UserInfoEntity> entities) {
		foreach (var e in entities) {
			_listenerBuffer.Clear();
			_listenerBuffer.AddRange(e.userInfoDestroyedListener.value);
			foreach (var listener in _listenerBuffer) {
				listener.OnDestroyed(e);
			}
		}
	}
}
