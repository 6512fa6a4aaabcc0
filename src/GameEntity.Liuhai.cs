public sealed partial class GameEntity {
    static readonly LiuhaiComponent liuhaiComponent = new LiuhaiComponent();

    /// <summary>
    /// Detaching sends nothing to observers when the flag is already off, because the setter
    /// returns early on an unchanged value.
    /// </summary>
    public bool isLiuhai {
        get { return HasComponent(GameComponentsLookup.Liuhai); }
        set {
            if (value != isLiuhai) {
                var index = GameComponentsLookup.Liuhai;
                if (value) {
                    // A pooled instance is preferred; the static liuhaiComponent is used only when
                    // the pool is empty, and no values are set on either.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : liuhaiComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
