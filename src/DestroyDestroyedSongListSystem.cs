/*
 * Destroys, during cleanup, each SongList entity holding the Destroyed flag. The group is first
 * copied into a reused buffer, so destroying entities does not disturb the loop.
 */
using System.Collections.Generic;
using Entitas;
public sealed class DestroyDestroyedSongListSystem : ICleanupSystem {

    readonly IGroup<SongListEntity> _group;
    readonly List<SongListEntity> _buffer = new List<SongListEntity>();

    public DestroyDestroyedSongListSystem(Contexts contexts) {
        _group = contexts.songList.GetGroup(SongListMatcher.Destroyed);
    }

    public void Cleanup() {
        foreach (var e in _group.GetEntities(_buffer)) {
            e.Destroy();
        }
    }
}
