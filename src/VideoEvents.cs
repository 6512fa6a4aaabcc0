/*
 * Two reactive systems on battle entities. One calls video listeners when a Video component is
 * added, passing its youtubeID and time. The other calls removed listeners when Video goes away.
 * Each rechecks the current state in Filter, so if Video is added and removed between runs, only
 * the side that matches the final state fires.
 */
using System.Collections.Generic;
using Entitas;

public sealed class VideoEventSystem : ReactiveSystem<BattleEntity> {

	readonly List<IVideoListener> _listenerBuffer;

	public VideoEventSystem(Contexts contexts) : base(contexts.battle) {
		_listenerBuffer = new List<IVideoListener>();
	}

	protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
		return context.CreateCollector(BattleMatcher.Video.Added());
	}

	protected override bool Filter(BattleEntity entity) {
		// Needs Video still present and a listener component on the same entity.
		return entity.hasVideo && entity.hasVideoListener;
	}

	protected override void Execute(List<BattleEntity> entities) {
		foreach (var e in entities) {
			var component = e.video;
			_listenerBuffer.Clear();
			// Copied so listeners may unsubscribe during OnVideo without disturbing the loop.
			_listenerBuffer.AddRange(e.videoListener.value);
			foreach (var listener in _listenerBuffer) {
				listener.OnVideo(e, component.youtubeID, component.time);
			}
		}
	}
}
public sealed class VideoRemovedEventSystem : ReactiveSystem<BattleEntity> {

	readonly List<IVideoRemovedListener> _listenerBuffer;

	public VideoRemovedEventSystem(Contexts contexts) : base(contexts.battle) {
		_listenerBuffer = new List<IVideoRemovedListener>();
	}

	protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
		return context.CreateCollector(BattleMatcher.Video.Removed());
	}

	protected override bool Filter(BattleEntity entity) {
		// Video must still be absent, so a quick re-add suppresses the removed event.
		return !entity.hasVideo && entity.hasVideoRemovedListener;
	}

	protected override void Execute(List<BattleEntity> entities) {
		foreach (var e in entities) {
			_listenerBuffer.Clear();
			_listenerBuffer.AddRange(e.videoRemovedListener.value);
			foreach (var listener in _listenerBuffer) {
				listener.OnVideoRemoved(e);
			}
		}
	}
}
