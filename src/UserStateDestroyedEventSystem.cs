/*
 * Reactive system that calls every destroyed listener attached to a user-state entity once its
 * Destroyed flag is set.
 */
using System.Collections.Generic;
using Entitas;

public sealed class UserStateDestroyedEventSystem : ReactiveSystem<UserStateEntity> {

	readonly List<IUserStateDestroyedListener> _listenerBuffer;

	public UserStateDestroyedEventSystem(Contexts contexts) : base(contexts.userState) {
		_listenerBuffer = new List<IUserStateDestroyedListener>();
	}

	protected override ICollector<UserStateEntity> GetTrigger(IContext<UserStateEntity> context) {
		return context.CreateCollector(UserStateMatcher.Destroyed.Added());
	}

	/// <summary>
	/// Rechecks the flag because it may have been cleared since collection, and requires the
	/// listener component that Execute reads unchecked.
	/// </summary>
	protected override bool Filter(UserStateEntity entity) {
		return entity.isDestroyed && entity.hasUserStateDestroyedListener;
	}

	protected override void Execute(List<UserStateEntity> entities) {
		foreach (var e in entities) {
			_listenerBuffer.Clear();
			// Copied so a listener that unsubscribes during OnDestroyed does not alter the list
			// being looped over.
			_listenerBuffer.AddRange(e.userStateDestroyedListener.value);
			foreach (var listener in _listenerBuffer) {
				listener.OnDestroyed(e);
			}
		}
	}
}
