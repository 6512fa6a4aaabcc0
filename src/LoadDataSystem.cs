/*
 * Builds asset entities at startup from two sources: the bundled asset-version config, which sets
 * LocalVersion, then the JSON saved under the "PatchAssetConfig" key, which sets PatchVersion.
 * Names are matched through the AssetId index, so an entry from the saved list either extends an
 * entity created from the bundled list or creates a new one. The asset service's remote config
 * calls run last.
 */
using System.Linq;
using Entitas;
using Sources.Models.AppVersion;
using UnityEngine;

public class LoadDataSystem : IInitializeSystem
{
    private readonly Contexts _contexts;

    public LoadDataSystem(Contexts contexts)
    {
        _contexts = contexts;
    }


    public void Initialize()
    {
        var localConfig = (AssetConfigModel) Services.Storage.LoadJsonResource("Configs/asset-version.json", typeof(AssetConfigModel));
        foreach (var item in localConfig.items)
        {
            // Entries with an empty name are skipped; for duplicate names only the first entry
            // creates an entity and later ones are ignored.
            if ("" == item.name) continue;
            var assetEntity = _contexts.asset.GetEntityWithAssetId(item.name);

            if (assetEntity == null)
            {
                assetEntity = _contexts.asset.CreateEntity();
                assetEntity.AddAssetId(item.name);
                assetEntity.AddType(item.type);
                assetEntity.AddPath(item.path);
                assetEntity.AddLocalVersion(item.version);
            }
        }

        // This is the key PatchAssetUpdateSystem writes, so patch versions recorded in an earlier
        // session are restored here.
        var remoteConfigJson = Services.Storage.KeyExists("PatchAssetConfig")
            ? Services.Storage.Load<string>("PatchAssetConfig")
            : null; //玩家主动拉取的更新数据
        if (!string.IsNullOrEmpty(remoteConfigJson))
        {
            var remoteConfig = JsonUtils.ArrayFromJson<AssetItemModel>(remoteConfigJson);
            foreach (var item in remoteConfig.ToList())
            {
                if ("" == item.name) continue;
                var assetEntity = _contexts.asset.GetEntityWithAssetId(item.name);
                if (assetEntity == null)
                {
                    assetEntity = _contexts.asset.CreateEntity();
                    assetEntity.AddAssetId(item.name);
                    assetEntity.AddType(item.type);
                    assetEntity.AddPath(item.path);
                    assetEntity.AddPatchVersion(item.version);
                }
                else
                {
                    assetEntity.AddPatchVersion(item.version);
                }
            }
        }

        // Called only after both version sources have been applied to the asset entities.
        Services.Asset.LoadRemoteAssetConfig();
        Services.Asset.CheckAssetConfigLastUpdate();
    }
}
