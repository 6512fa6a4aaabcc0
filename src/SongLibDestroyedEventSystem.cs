/// <summary>
/// Calls OnDestroyed on a song library entity's listeners when the Destroyed flag is added to it.
/// This is the song library context's own version of the destroyed event, and only the entity is
/// passed on. Filter decides eligibility again when the system runs.
/// </summary>
public sealed class SongLibDestroyedEventSystem : Entitas.ReactiveSystem<SongLibEntity> {
    private readonly System.Collections.Generic.List<ISongLibDestroyedListener> _listenerBuffer;
    public SongLibDestroyedEventSystem(Contexts contexts) : base((Entitas.IContext<SongLibEntity>)contexts.songLib) {
        _listenerBuffer = new System.Collections.Generic.List<ISongLibDestroyedListener>();
    }
    protected override Entitas.ICollector<SongLibEntity> GetTrigger(Entitas.IContext<SongLibEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<SongLibEntity>(context, new Entitas.TriggerOnEvent<SongLibEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<SongLibEntity>(SongLibMatcher.Destroyed)});
    }
    protected override bool Filter(SongLibEntity entity) {
        // An entity whose flag was cleared again before the run, or that has no destroyed-listener
        // component, is not reported.
        return entity.isDestroyed && entity.hasSongLibDestroyedListener;
    }
    protected override void Execute(System.Collections.Generic.List<SongLibEntity> entities) {
        foreach (SongLibEntity entity in entities) {
            // Clearing the shared buffer keeps listeners of a previously handled entity out of
            // this entity's dispatch.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<ISongLibDestroyedListener>)entity.songLibDestroyedListener.value);
            foreach (ISongLibDestroyedListener listener in _listenerBuffer) {
                listener.OnDestroyed(entity);
            }
        }
    }
}
