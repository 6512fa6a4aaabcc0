/*
 * Input context that keeps Touch as a unique component: at most one entity carries it, and the
 * context-level helpers find, create, replace or destroy that entity.
 */
using System.Collections.Generic;

/// <summary>
/// Holds input from the device and the ad callbacks.
/// </summary>
public sealed class InputContext : Entitas.Context<InputEntity> {
    /// <summary>
    /// Creation indices start at 0, and new entities come from the InputEntity factory with
    /// SafeAERC reference counting.
    /// </summary>
    public InputContext()
        : base(InputComponentsLookup.TotalComponents, 0, new Entitas.ContextInfo(
                "Input",
                InputComponentsLookup.componentNames,
                InputComponentsLookup.componentTypes),
            entity => new Entitas.SafeAERC(entity),
            () => new InputEntity()) {
    }

    /// <summary>
    /// Null when no entity has Touch; the group lookup also throws if two do.
    /// </summary>
    public InputEntity touchEntity { get { return GetGroup(InputMatcher.Touch).GetSingleEntity(); } }

    public TouchComponent touch { get { return touchEntity.touch; } }

    public bool hasTouch { get { return touchEntity != null; } }

    public InputEntity SetTouch(List<TouchInfo> newValue) {
        if (hasTouch) {
            throw new Entitas.EntitasException("Could not set Touch!\n" + this + " already has an entity with TouchComponent!",
                "You should check if the context already has a touchEntity before setting it or use context.ReplaceTouch().");
        }
        var entity = CreateEntity();
        entity.AddTouch(newValue);
        return entity;
    }

    public void ReplaceTouch(List<TouchInfo> newValue) {
        var entity = touchEntity;
        if (entity == null) {
            entity = SetTouch(newValue);
        } else {
            entity.ReplaceTouch(newValue);
        }
    }

    /// <summary>
    /// Destroys the whole entity, not just its Touch, and fails with a null reference when none
    /// exists.
    /// </summary>
    public void RemoveTouch() {
        touchEntity.Destroy();
    }
}
