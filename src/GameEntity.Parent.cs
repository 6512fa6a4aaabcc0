public sealed partial class GameEntity {

    public ParentComponent parent { get { return (ParentComponent)GetComponent(GameComponentsLookup.Parent); } }
    public bool hasParent { get { return HasComponent(GameComponentsLookup.Parent); } }

    /// <summary>
    /// Stores an int as the parent value, not an entity reference; the entity must not already have
    /// a Parent.
    /// </summary>
    public void AddParent(int newValue) {
        var index = GameComponentsLookup.Parent;
        var component = (ParentComponent)CreateComponent(index, typeof(ParentComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps, e.g. ReplaceParent(3) on an entity whose parent is 1 leaves parent.value
    /// equal to 3.
    /// </summary>
    public void ReplaceParent(int newValue) {
        var index = GameComponentsLookup.Parent;
        var component = (ParentComponent)CreateComponent(index, typeof(ParentComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveParent() {
        RemoveComponent(GameComponentsLookup.Parent);
    }
}
