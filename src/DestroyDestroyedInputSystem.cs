using System.Collections.Generic;
using Entitas;

/// <summary>
/// Destroys every Input entity marked Destroyed during the cleanup phase.
/// </summary>
public sealed class DestroyDestroyedInputSystem : ICleanupSystem {

    readonly IGroup<InputEntity> _group;
    readonly List<InputEntity> _buffer = new List<InputEntity>();

    public DestroyDestroyedInputSystem(Contexts contexts) {
        _group = contexts.input.GetGroup(InputMatcher.Destroyed);
    }

    public void Cleanup() {
        foreach (var e in _group.GetEntities(_buffer)) {
            e.Destroy();
        }
    }
}
