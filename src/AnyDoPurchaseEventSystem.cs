/*
 * Announces DoPurchase additions on song-record entities to the subscribers stored on all entities
 * of the AnyDoPurchaseListener group. Each subscriber gets the changed entity along with the song
 * index and song id read from that entity's DoPurchase, so one purchase request reaches every
 * registered handler.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyDoPurchaseEventSystem : ReactiveSystem<SongRecordEntity> {

    readonly Entitas.IGroup<SongRecordEntity> _listeners;
    readonly List<SongRecordEntity> _entityBuffer;
    readonly List<IAnyDoPurchaseListener> _listenerBuffer;

    public AnyDoPurchaseEventSystem(Contexts contexts) : base(contexts.songRecord) {
        _listeners = contexts.songRecord.GetGroup(SongRecordMatcher.AnyDoPurchaseListener);
        _entityBuffer = new List<SongRecordEntity>();
        _listenerBuffer = new List<IAnyDoPurchaseListener>();
    }

    protected override ICollector<SongRecordEntity> GetTrigger(IContext<SongRecordEntity> context) {
        return context.CreateCollector(SongRecordMatcher.DoPurchase.Added());
    }

    protected override bool Filter(SongRecordEntity entity) {
        // A collected entity whose DoPurchase was removed before Execute is dropped here and
        // triggers no call.
        return entity.hasDoPurchase;
    }

    protected override void Execute(List<SongRecordEntity> entities) {
        foreach (var e in entities) {
            var component = e.doPurchase;
            // The group snapshot goes into the reused buffer so handlers may create or destroy
            // listener entities safely.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyDoPurchaseListener.value);
                // The subscriber list is copied so a handler can unsubscribe itself after the
                // first purchase without breaking iteration.
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyDoPurchase(e, component.songIndex, component.songId);
                }
            }
        }
    }
}
