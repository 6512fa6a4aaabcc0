public sealed partial class GameEntity : Entitas.Entity, IAssetEntity, IDestroyedEntity, IIdEntity, IParentEntity, IPositionEntity, IViewEntity, IVisibleEntity {

    /// <summary>
    /// Casts the stored component, so read it only after hasAsset is true.
    /// </summary>
    public AssetComponent asset { get { return (AssetComponent)GetComponent(GameComponentsLookup.Asset); } }
    public bool hasAsset { get { return HasComponent(GameComponentsLookup.Asset); } }

    /// <summary>
    /// The name is set on the possibly pooled component before it is attached; the entity must not
    /// already have an Asset.
    /// </summary>
    public void AddAsset(string newName) {
        var index = GameComponentsLookup.Asset;
        var component = (AssetComponent)CreateComponent(index, typeof(AssetComponent));
        component.name = newName;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the asset if absent, otherwise swaps in a component carrying the new name and reports
    /// it as a replacement.
    /// </summary>
    public void ReplaceAsset(string newName) {
        var index = GameComponentsLookup.Asset;
        var component = (AssetComponent)CreateComponent(index, typeof(AssetComponent));
        component.name = newName;
        ReplaceComponent(index, component);
    }

    public void RemoveAsset() {
        RemoveComponent(GameComponentsLookup.Asset);
    }
}
