public sealed partial class GameEntity {
    /// <summary>
    /// Fallback instance used when the pool is empty; the setter sets no values on it, so one
    /// instance serves every entity.
    /// </summary>
    static readonly DestroyedComponent destroyedComponent = new DestroyedComponent();

    public bool isDestroyed {
        get { return HasComponent(GameComponentsLookup.Destroyed); }
        set {
            // Assigning the current state does nothing; true attaches a pooled instance if one
            // exists, and false detaches the flag.
            if (value != isDestroyed) {
                var index = GameComponentsLookup.Destroyed;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : destroyedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
