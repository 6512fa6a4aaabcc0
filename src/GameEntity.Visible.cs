public sealed partial class GameEntity {
    /// <summary>
    /// Used only when the pool is empty; the setter writes no fields on it, so one instance serves
    /// every visible entity.
    /// </summary>
    static readonly VisibleComponent visibleComponent = new VisibleComponent();

    public bool isVisible {
        get { return HasComponent(GameComponentsLookup.Visible); }
        set {
            // Unchanged values return early, so assigning true twice attaches the flag once and
            // raises only one add event.
            if (value != isVisible) {
                var index = GameComponentsLookup.Visible;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : visibleComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
