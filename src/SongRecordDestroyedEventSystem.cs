/// <summary>
/// Notifies a song record entity's listeners when the Destroyed flag is added to it. It is the song
/// record context's counterpart of the other destroyed events and passes only the entity.
/// Eligibility is checked again when the system runs, so the flag alone at collection time is not
/// enough.
/// </summary>
public sealed class SongRecordDestroyedEventSystem : Entitas.ReactiveSystem<SongRecordEntity> {
    private readonly System.Collections.Generic.List<ISongRecordDestroyedListener> _listenerBuffer;
    public SongRecordDestroyedEventSystem(Contexts contexts) : base((Entitas.IContext<SongRecordEntity>)contexts.songRecord) {
        _listenerBuffer = new System.Collections.Generic.List<ISongRecordDestroyedListener>();
    }
    protected override Entitas.ICollector<SongRecordEntity> GetTrigger(Entitas.IContext<SongRecordEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<SongRecordEntity>(context, new Entitas.TriggerOnEvent<SongRecordEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<SongRecordEntity>(SongRecordMatcher.Destroyed)});
    }
    protected override bool Filter(SongRecordEntity entity) {
        // An entity must still be flagged and carry the song record destroyed-listener component
        // when Execute runs; otherwise no callback happens.
        return entity.isDestroyed && entity.hasSongRecordDestroyedListener;
    }
    protected override void Execute(System.Collections.Generic.List<SongRecordEntity> entities) {
        foreach (SongRecordEntity entity in entities) {
            // Without this reset, the listeners gathered for the previous entity would still be in
            // the shared buffer and be called again here.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<ISongRecordDestroyedListener>)entity.songRecordDestroyedListener.value);
            foreach (ISongRecordDestroyedListener listener in _listenerBuffer) {
                listener.OnDestroyed(entity);
            }
        }
    }
}
