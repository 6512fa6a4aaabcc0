using System;

/// <summary>
/// The remote manifest: the time stamp of the newest asset list, compared with the stored
/// PatchAssetVersion.
/// </summary>
[Serializable]
public class AssetLastUpdateModel
{
    public long asset_last_update;
}
