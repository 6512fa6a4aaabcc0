/*
 * Delivers DownloadStatus additions on asset entities to the subscribers found on all entities in
 * the AnyDownloadStatusListener group. For each collected asset it passes that entity and its
 * status value to every subscriber of every listener entity, following the collector's order.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyDownloadStatusEventSystem : ReactiveSystem<AssetEntity> {

    readonly Entitas.IGroup<AssetEntity> _listeners;
    readonly List<AssetEntity> _entityBuffer;
    readonly List<IAnyDownloadStatusListener> _listenerBuffer;

    public AnyDownloadStatusEventSystem(Contexts contexts) : base(contexts.asset) {
        _listeners = contexts.asset.GetGroup(AssetMatcher.AnyDownloadStatusListener);
        _entityBuffer = new List<AssetEntity>();
        _listenerBuffer = new List<IAnyDownloadStatusListener>();
    }

    protected override ICollector<AssetEntity> GetTrigger(IContext<AssetEntity> context) {
        return context.CreateCollector(AssetMatcher.DownloadStatus.Added());
    }

    protected override bool Filter(AssetEntity entity) {
        // The changed asset needs no listener itself; subscribers are looked up through the group,
        // not on this entity.
        return entity.hasDownloadStatus;
    }

    protected override void Execute(List<AssetEntity> entities) {
        foreach (var e in entities) {
            var component = e.downloadStatus;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Copying the list guards the loop against subscribers that detach themselves when
                // a download finishes; a null list would throw here.
                _listenerBuffer.AddRange(listenerEntity.anyDownloadStatusListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyDownloadStatus(e, component.value);
                }
            }
        }
    }
}
