/// <summary>
/// Broadcasts each Asset component added to a key entity to every key entity that holds an
/// any-asset listener component, not just to the entity that received the asset. The listener group
/// is fetched once in the constructor and, as an Entitas group, tracks entities as they gain or
/// lose that component. Two reusable buffers hold the group snapshot and the listeners of the
/// entity being visited.
/// </summary>
public sealed class KeyAnyAssetEventSystem : Entitas.ReactiveSystem<KeyEntity> {
    private readonly Entitas.IGroup<KeyEntity> _listeners;
    private readonly System.Collections.Generic.List<KeyEntity> _entityBuffer;
    private readonly System.Collections.Generic.List<IKeyAnyAssetListener> _listenerBuffer;
    public KeyAnyAssetEventSystem(Contexts contexts) : base((Entitas.IContext<KeyEntity>)contexts.key) {
        _listeners = contexts.key.GetGroup(KeyMatcher.KeyAnyAssetListener);
        _entityBuffer = new System.Collections.Generic.List<KeyEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IKeyAnyAssetListener>();
    }
    protected override Entitas.ICollector<KeyEntity> GetTrigger(Entitas.IContext<KeyEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector<KeyEntity>(context, new Entitas.TriggerOnEvent<KeyEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<KeyEntity>(KeyMatcher.Asset)});
    }
    protected override bool Filter(KeyEntity entity) {
        // No listener check is made here, because the listeners live on other entities; when no
        // entity has the listener component, the nested loops simply make no calls.
        return entity.hasAsset;
    }
    protected override void Execute(System.Collections.Generic.List<KeyEntity> entities) {
        foreach (KeyEntity entity in entities) {
            AssetComponent component = entity.asset;
            // The work is assets times listener entities: 2 new assets and 3 listener entities,
            // each holding one listener, give 6 OnAnyAsset calls, each passing the asset's name.
            foreach (KeyEntity listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IKeyAnyAssetListener>)listenerEntity.keyAnyAssetListener.value);
                foreach (IKeyAnyAssetListener listener in _listenerBuffer) {
                    listener.OnAnyAsset(entity, component.name);
                }
            }
        }
    }
}
