/*
 * Feature that groups the cleanup systems run for the SongList context.
 */
using Entitas;
public sealed class SongListCleanupSystems : Feature {

    public SongListCleanupSystems(Contexts contexts) {
        Add(new DestroyDestroyedSongListSystem(contexts));
    }
}
