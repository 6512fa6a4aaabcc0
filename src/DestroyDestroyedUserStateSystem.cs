using System.Collections.Generic;
using Entitas;

/// <summary>
/// Destroys every UserState entity marked Destroyed during the cleanup phase.
/// </summary>
public sealed class DestroyDestroyedUserStateSystem : ICleanupSystem {

    readonly IGroup<UserStateEntity> _group;
    readonly List<UserStateEntity> _buffer = new List<UserStateEntity>();

    public DestroyDestroyedUserStateSystem(Contexts contexts) {
        _group = contexts.userState.GetGroup(UserStateMatcher.Destroyed);
    }

    public void Cleanup() {
        foreach (var e in _group.GetEntities(_buffer)) {
            e.Destroy();
        }
    }
}
