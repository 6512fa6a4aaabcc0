/// <summary>
/// Sends each SongRecord component added in the songRecord context to all AnySongRecord listeners.
/// All seven fields are passed unchanged: songId, score, stars, isFavorited, isPurchased, hasPlayed
/// and hasHpShowed. Entities are collected when the component is added or replaced and rechecked by
/// Filter. Execute then calls every listener of every listener entity with the same values.
/// </summary>
public sealed class AnySongRecordEventSystem : Entitas.ReactiveSystem<SongRecordEntity> {

    readonly Entitas.IGroup<SongRecordEntity> _listeners;
    readonly System.Collections.Generic.List<SongRecordEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IAnySongRecordListener> _listenerBuffer;

    public AnySongRecordEventSystem(Contexts contexts) : base(contexts.songRecord) {
        _listeners = contexts.songRecord.GetGroup(SongRecordMatcher.AnySongRecordListener);
        _entityBuffer = new System.Collections.Generic.List<SongRecordEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IAnySongRecordListener>();
    }

    protected override Entitas.ICollector<SongRecordEntity> GetTrigger(Entitas.IContext<SongRecordEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(SongRecordMatcher.SongRecord)
        );
    }

    protected override bool Filter(SongRecordEntity entity) {
        return entity.hasSongRecord;
    }

    protected override void Execute(System.Collections.Generic.List<SongRecordEntity> entities) {
        foreach (var e in entities) {
            // The fields come from the component as it is when this runs, so two record updates
            // since the last run reach listeners as one call with the newer values.
            var component = e.songRecord;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Copying the listeners first keeps the inner loop valid even if a callback adds
                // or removes listeners on this entity.
                _listenerBuffer.AddRange(listenerEntity.anySongRecordListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnySongRecord(e, component.songId, component.score, component.stars, component.isFavorited, component.isPurchased, component.hasPlayed, component.hasHpShowed);
                }
            }
        }
    }
}
