/// <summary>
/// Builds the Asset context with 11 component slots and entities numbered from 0, each an
/// AssetEntity with an Entitas.SafeAERC.
/// </summary>
public sealed class AssetContext : Entitas.Context<AssetEntity> {

    public AssetContext()
        : base(AssetComponentsLookup.TotalComponents, 0, new Entitas.ContextInfo("Asset", AssetComponentsLookup.componentNames, AssetComponentsLookup.componentTypes), (entity) => new Entitas.SafeAERC(entity), () => new AssetEntity()) {
    }
}
