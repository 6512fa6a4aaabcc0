/*
 * Tags components for the Entitas code-generated context named Asset.
 */
using Entitas.CodeGeneration.Attributes;

public sealed class AssetAttribute : ContextAttribute {

    public AssetAttribute()
        : base("Asset") {
    }
}
