/*
 * Reactive systems that turn component changes on ui entities into listener callbacks. Each
 * collector gathers entities whose component was added or removed since the last run. Filter then
 * rechecks the entity's current state and needs a listener component, and Execute calls every
 * listener stored on that entity. The asset system differs: it notifies listeners held by any
 * entity in the listener group, not by the changed entity.
 */
using System.Collections.Generic;
using Entitas;

public sealed class UiAnyAssetEventSystem : ReactiveSystem<UiEntity> {

	/// <summary>
	/// Every ui entity holding an any-asset listener component; the context keeps this group
	/// current as entities gain or lose it.
	/// </summary>
	readonly IGroup<UiEntity> _listeners;
	/// <summary>
	/// Reused target for GetEntities, so each run fills the same list instead of allocating a new
	/// array.
	/// </summary>
	readonly List<UiEntity> _entityBuffer;
	readonly List<IUiAnyAssetListener> _listenerBuffer;

	public UiAnyAssetEventSystem(Contexts contexts) : base(contexts.ui) {
		_listeners = contexts.ui.GetGroup(UiMatcher.UiAnyAssetListener);
		_entityBuffer = new List<UiEntity>();
		_listenerBuffer = new List<IUiAnyAssetListener>();
	}

	protected override ICollector<UiEntity> GetTrigger(IContext<UiEntity> context) {
		return context.CreateCollector(UiMatcher.Asset.Added());
	}

	/// <summary>
	/// The collector only records that Asset was added; it may have been removed again before this
	/// run, so it is checked here.
	/// </summary>
	protected override bool Filter(UiEntity entity) {
		return entity.hasAsset;
	}

	protected override void Execute(List<UiEntity> entities) {
		foreach (var e in entities) {
			var component = e.asset;
			// Example: two entities gain Asset and three listener entities hold two listeners
			// each, giving 2 × 3 × 2 = 12 OnAnyAsset calls.
			foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
				// Listeners are copied first so a callback that adds or removes listeners does not
				// change the list being iterated.
				_listenerBuffer.Clear();
				_listenerBuffer.AddRange(listenerEntity.uiAnyAssetListener.value);
				foreach (var listener in _listenerBuffer) {
					listener.OnAnyAsset(e, component.name);
				}
			}
		}
	}
}
public sealed class UiDestroyedEventSystem : ReactiveSystem<UiEntity> {

	readonly List<IUiDestroyedListener> _listenerBuffer;

	public UiDestroyedEventSystem(Contexts contexts) : base(contexts.ui) {
		_listenerBuffer = new List<IUiDestroyedListener>();
	}

	protected override ICollector<UiEntity> GetTrigger(IContext<UiEntity> context) {
		return context.CreateCollector(UiMatcher.Destroyed.Added());
	}

	protected override bool Filter(UiEntity entity) {
		// Drops entities whose Destroyed flag was cleared again or that lack the listener
		// component Execute reads without checking.
		return entity.isDestroyed && entity.hasUiDestroyedListener;
	}

	protected override void Execute(List<UiEntity> entities) {
		foreach (var e in entities) {
			_listenerBuffer.Clear();
			_listenerBuffer.AddRange(e.uiDestroyedListener.value);
			foreach (var listener in _listenerBuffer) {
				listener.OnDestroyed(e);
			}
		}
	}
}
public sealed class UiParentEventSystem : ReactiveSystem<UiEntity> {

	readonly List<IUiParentListener> _listenerBuffer;

	public UiParentEventSystem(Contexts contexts) : base(contexts.ui) {
		_listenerBuffer = new List<IUiParentListener>();
	}

	protected override ICollector<UiEntity> GetTrigger(IContext<UiEntity> context) {
		return context.CreateCollector(UiMatcher.Parent.Added());
	}

	protected override bool Filter(UiEntity entity) {
		return entity.hasParent && entity.hasUiParentListener;
	}

	protected override void Execute(List<UiEntity> entities) {
		foreach (var e in entities) {
			var component = e.parent;
			_listenerBuffer.Clear();
			_listenerBuffer.AddRange(e.uiParentListener.value);
			foreach (var listener in _listenerBuffer) {
				// The parent value is read at run time, so several changes since the last run give
				// one call with the latest value.
				listener.OnParent(e, component.value);
			}
		}
	}
}
public sealed class UiParentRemovedEventSystem : ReactiveSystem<UiEntity> {

	readonly List<IUiParentRemovedListener> _listenerBuffer;

	public UiParentRemovedEventSystem(Contexts contexts) : base(contexts.ui) {
		_listenerBuffer = new List<IUiParentRemovedListener>();
	}

	protected override ICollector<UiEntity> GetTrigger(IContext<UiEntity> context) {
		return context.CreateCollector(UiMatcher.Parent.Removed());
	}

	protected override bool Filter(UiEntity entity) {
		// The parent must still be absent, so a parent removed and re-added before this run raises
		// no removed event.
		return !entity.hasParent && entity.hasUiParentRemovedListener;
	}

	protected override void Execute(List<UiEntity> entities) {
		foreach (var e in entities) {
			_listenerBuffer.Clear();
			_listenerBuffer.AddRange(e.uiParentRemovedListener.value);
			foreach (var listener in _listenerBuffer) {
				listener.OnParentRemoved(e);
			}
		}
	}
}
public sealed class UiVisibleEventSystem : ReactiveSystem<UiEntity> {

	readonly List<IUiVisibleListener> _listenerBuffer;

	public UiVisibleEventSystem(Contexts contexts) : base(contexts.ui) {
		_listenerBuffer = new List<IUiVisibleListener>();
	}

	protected override ICollector<UiEntity> GetTrigger(IContext<UiEntity> context) {
		return context.CreateCollector(UiMatcher.Visible.Added());
	}

	protected override bool Filter(UiEntity entity) {
		return entity.isVisible && entity.hasUiVisibleListener;
	}

	protected override void Execute(List<UiEntity> entities) {
		foreach (var e in entities) {
			_listenerBuffer.Clear();
			_listenerBuffer.AddRange(e.uiVisibleListener.value);
			foreach (var listener in _listenerBuffer) {
				listener.OnVisible(e);
			}
		}
	}
}
public sealed class UiVisibleRemovedEventSystem : ReactiveSystem<UiEntity> {

	readonly List<IUiVisibleRemovedListener> _listenerBuffer;

	public UiVisibleRemovedEventSystem(Contexts contexts) : base(contexts.ui) {
		_listenerBuffer = new List<IUiVisibleRemovedListener>();
	}

	protected override ICollector<UiEntity> GetTrigger(IContext<UiEntity> context) {
		return context.CreateCollector(UiMatcher.Visible.Removed());
	}

	protected override bool Filter(UiEntity entity) {
		// Fires only if the Visible flag is still off when the system runs and the entity has a
		// removed-listener component.
		return !entity.isVisible && entity.hasUiVisibleRemovedListener;
	}

	protected override void Execute(List<UiEntity> entities) {
		foreach (var e in entities) {
			_listenerBuffer.Clear();
			_listenerBuffer.AddRange(e.uiVisibleRemovedListener.value);
			foreach (var listener in _listenerBuffer) {
				listener.OnVisibleRemoved(e);
			}
		}
	}
}
