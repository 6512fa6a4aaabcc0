using System.Collections.Generic;
using Entitas;

/// <summary>
/// Destroys every Billing entity marked Destroyed during the cleanup phase.
/// </summary>
public sealed class DestroyDestroyedBillingSystem : ICleanupSystem {

    readonly IGroup<BillingEntity> _group;
    readonly List<BillingEntity> _buffer = new List<BillingEntity>();

    public DestroyDestroyedBillingSystem(Contexts contexts) {
        _group = contexts.billing.GetGroup(BillingMatcher.Destroyed);
    }

    public void Cleanup() {
        foreach (var e in _group.GetEntities(_buffer)) {
            e.Destroy();
        }
    }
}
