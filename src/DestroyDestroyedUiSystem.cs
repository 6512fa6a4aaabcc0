/// <summary>
/// Each cleanup pass copies every Ui entity flagged Destroyed into a reused list, then destroys
/// each one, so the group never changes while it is being looped over.
/// </summary>
public sealed class DestroyDestroyedUiSystem : Entitas.ICleanupSystem {
    readonly Entitas.IGroup<UiEntity> _group;
    readonly System.Collections.Generic.List<UiEntity> _buffer = new System.Collections.Generic.List<UiEntity>();

    public DestroyDestroyedUiSystem(Contexts contexts) {
        _group = contexts.ui.GetGroup(UiMatcher.Destroyed);
    }

    public void Cleanup() {
        foreach (var e in _group.GetEntities(_buffer)) {
            e.Destroy();
        }
    }
}
