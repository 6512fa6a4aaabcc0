/*
 * Feature whose only cleanup system destroys Destroyed-flagged entities.
 */
using Entitas;

public sealed class GameCleanupSystems : Feature {
    public GameCleanupSystems(Contexts contexts) {
        Add(new DestroyDestroyedGameSystem(contexts));
    }
}
