/*
 * Pushes each addition of DownloadProgress on an asset entity to all subscribers held by entities
 * in the AnyDownloadProgressListener group. The changed asset entity and its progress value go to
 * each subscriber, so one asset that changes with three subscribers produces three calls.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyDownloadProgressEventSystem : ReactiveSystem<AssetEntity> {

    readonly Entitas.IGroup<AssetEntity> _listeners;
    readonly List<AssetEntity> _entityBuffer;
    readonly List<IAnyDownloadProgressListener> _listenerBuffer;

    public AnyDownloadProgressEventSystem(Contexts contexts) : base(contexts.asset) {
        _listeners = contexts.asset.GetGroup(AssetMatcher.AnyDownloadProgressListener);
        _entityBuffer = new List<AssetEntity>();
        _listenerBuffer = new List<IAnyDownloadProgressListener>();
    }

    protected override ICollector<AssetEntity> GetTrigger(IContext<AssetEntity> context) {
        // Entities are collected between executions, so subscribers see one call per entity per
        // Execute with the value it holds then.
        return context.CreateCollector(AssetMatcher.DownloadProgress.Added());
    }

    protected override bool Filter(AssetEntity entity) {
        return entity.hasDownloadProgress;
    }

    protected override void Execute(List<AssetEntity> entities) {
        foreach (var e in entities) {
            var component = e.downloadProgress;
            // Iterating a snapshot rather than the live group keeps the loop valid when a callback
            // adds or removes a listener component.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyDownloadProgressListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyDownloadProgress(e, component.value);
                }
            }
        }
    }
}
