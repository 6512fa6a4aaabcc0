/// <summary>
/// Broadcasts each PatchVersion value added in the asset context to all AnyPatchVersion listeners.
/// Collected entities are rechecked by Filter, then Execute passes the entity and the component's
/// value to every listener of every listener entity, in group order and then list order.
/// </summary>
public sealed class AnyPatchVersionEventSystem : Entitas.ReactiveSystem<AssetEntity> {

    readonly Entitas.IGroup<AssetEntity> _listeners;
    readonly System.Collections.Generic.List<AssetEntity> _entityBuffer;
    readonly System.Collections.Generic.List<IAnyPatchVersionListener> _listenerBuffer;

    /// <summary>
    /// The two buffers are created once and reused on every run, so dispatching allocates no new
    /// lists.
    /// </summary>
    public AnyPatchVersionEventSystem(Contexts contexts) : base(contexts.asset) {
        _listeners = contexts.asset.GetGroup(AssetMatcher.AnyPatchVersionListener);
        _entityBuffer = new System.Collections.Generic.List<AssetEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IAnyPatchVersionListener>();
    }

    /// <summary>
    /// With an Added trigger, replacing an existing PatchVersion component also re-collects the
    /// entity, so a changed version is broadcast again.
    /// </summary>
    protected override Entitas.ICollector<AssetEntity> GetTrigger(Entitas.IContext<AssetEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(AssetMatcher.PatchVersion)
        );
    }

    protected override bool Filter(AssetEntity entity) {
        return entity.hasPatchVersion;
    }

    protected override void Execute(System.Collections.Generic.List<AssetEntity> entities) {
        foreach (var e in entities) {
            var component = e.patchVersion;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyPatchVersionListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyPatchVersion(e, component.value);
                }
            }
        }
    }
}
