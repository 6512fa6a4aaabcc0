/*
 * Destroys every key entity carrying the Destroyed component, during the cleanup phase.
 */
using System.Collections.Generic;
using Entitas;
 
public sealed class DestroyDestroyedKeySystem : ICleanupSystem {

    readonly IGroup<KeyEntity> _group;
    readonly List<KeyEntity> _buffer = new List<KeyEntity>();

    public DestroyDestroyedKeySystem(Contexts contexts){
        _group = contexts.key.GetGroup(KeyMatcher.Destroyed);
    }

    public void Cleanup() {
        // Copying into the reused buffer lets Destroy shrink the group safely mid-loop.
        foreach (var e in _group.GetEntities(_buffer)) {
            e.Destroy();
        }
    }
}
