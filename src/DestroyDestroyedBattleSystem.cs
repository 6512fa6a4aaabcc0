/*
 * Cleanup pass that destroys every battle entity in the group selected by BattleMatcher.Destroyed,
 * reusing one list across runs.
 */
using System.Collections.Generic;
using Entitas;

public sealed class DestroyDestroyedBattleSystem : ICleanupSystem {

    readonly IGroup<BattleEntity> _group;
    readonly List<BattleEntity> _buffer = new List<BattleEntity>();

    public DestroyDestroyedBattleSystem(Contexts contexts) {
        _group = contexts.battle.GetGroup(BattleMatcher.Destroyed);
    }

    public void Cleanup() {
        // GetEntities fills _buffer with the group's current members, so entities leaving the
        // group as they are destroyed do not disturb this loop.
        foreach (var e in _group.GetEntities(_buffer)) {
            e.Destroy();
        }
    }
}
