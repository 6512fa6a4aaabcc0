/*
 * Feature that groups the cleanup systems run for the SongLib context.
 */
using Entitas;
public sealed class SongLibCleanupSystems : Feature {

    public SongLibCleanupSystems(Contexts contexts) {
        Add(new DestroyDestroyedSongLibSystem(contexts));
    }
}
