public sealed partial class GameEntity {

    public IdComponent id { get { return (IdComponent)GetComponent(GameComponentsLookup.Id); } }
    public bool hasId { get { return HasComponent(GameComponentsLookup.Id); } }

    /// <summary>
    /// The entity must not already have an Id; the value is set on the possibly pooled component
    /// before it is attached.
    /// </summary>
    public void AddId(int newValue) {
        var index = GameComponentsLookup.Id;
        var component = (IdComponent)CreateComponent(index, typeof(IdComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the Id if absent, otherwise swaps in the new component so groups see a replacement.
    /// </summary>
    public void ReplaceId(int newValue) {
        var index = GameComponentsLookup.Id;
        var component = (IdComponent)CreateComponent(index, typeof(IdComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveId() {
        RemoveComponent(GameComponentsLookup.Id);
    }
}
