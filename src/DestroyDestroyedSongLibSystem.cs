/*
 * Destroys, during cleanup, each SongLib entity holding the Destroyed flag. The group is first
 * copied into a reused buffer, so destroying entities does not disturb the loop.
 */
using System.Collections.Generic;
using Entitas;
public sealed class DestroyDestroyedSongLibSystem : ICleanupSystem {

    readonly IGroup<SongLibEntity> _group;
    readonly List<SongLibEntity> _buffer = new List<SongLibEntity>();

    public DestroyDestroyedSongLibSystem(Contexts contexts) {
        _group = contexts.songLib.GetGroup(SongLibMatcher.Destroyed);
    }

    public void Cleanup() {
        foreach (var e in _group.GetEntities(_buffer)) {
            e.Destroy();
        }
    }
}
