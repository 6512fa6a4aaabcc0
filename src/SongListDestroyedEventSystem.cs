/// <summary>
/// Reports the Destroyed flag on a song list entity to that entity's destroyed listeners, passing
/// only the entity. It runs against the song list context, with its own matcher and listener
/// component, and reuses one buffer of listeners for every dispatch.
/// </summary>
public sealed class SongListDestroyedEventSystem : Entitas.ReactiveSystem<SongListEntity> {
    private readonly System.Collections.Generic.List<ISongListDestroyedListener> _listenerBuffer;
    public SongListDestroyedEventSystem(Contexts contexts) : base((Entitas.IContext<SongListEntity>)contexts.songList) {
        _listenerBuffer = new System.Collections.Generic.List<ISongListDestroyedListener>();
    }
    protected override Entitas.ICollector<SongListEntity> GetTrigger(Entitas.IContext<SongListEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<SongListEntity>(context, new Entitas.TriggerOnEvent<SongListEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<SongListEntity>(SongListMatcher.Destroyed)});
    }
    protected override bool Filter(SongListEntity entity) {
        // The flag and the listener component are both re-read at run time; if either is missing,
        // the entity is skipped.
        return entity.isDestroyed && entity.hasSongListDestroyedListener;
    }
    protected override void Execute(System.Collections.Generic.List<SongListEntity> entities) {
        foreach (SongListEntity entity in entities) {
            // Because the buffer outlives each iteration, it is cleared first; iterating a copy
            // also protects the loop from callbacks that change the stored listeners.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<ISongListDestroyedListener>)entity.songListDestroyedListener.value);
            foreach (ISongListDestroyedListener listener in _listenerBuffer) {
                listener.OnDestroyed(entity);
            }
        }
    }
}
