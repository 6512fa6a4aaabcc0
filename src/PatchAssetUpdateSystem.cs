/*
 * Keeps the "PatchAssetConfig" storage key in step with asset patch versions, which LoadDataSystem
 * reads back at startup. Any change collected on PatchVersion rebuilds the whole list from every
 * entity in the PatchVersion group, not only the changed ones.
 */
using System.Collections.Generic;
using Entitas;
using Sources.Models.AppVersion;
using UnityEngine;

//监听asset entity新增PatchVersion组件，写入Patch Asset 配置
public class PatchAssetUpdateSystem : ReactiveSystem<AssetEntity>
{
    private Contexts _contexts;
    private readonly IGroup<AssetEntity> _group;
    private readonly List<AssetEntity> _buffer = new List<AssetEntity>();

    public PatchAssetUpdateSystem(Contexts contexts) : base(contexts.asset)
    {
        _contexts = contexts;
        _group = contexts.asset.GetGroup(AssetMatcher.PatchVersion);
    }

    protected override ICollector<AssetEntity> GetTrigger(IContext<AssetEntity> context)
    {
        return context.CreateCollector(AssetMatcher.PatchVersion);
    }

    protected override bool Filter(AssetEntity entity)
    {
        return entity.hasPatchVersion;
    }

    protected override void Execute(List<AssetEntity> entities)
    {
        var assetList = new List<string>();
        foreach (AssetEntity entity in _group.GetEntities(_buffer))
        {
            // Each entity must also carry AssetId, Path and Type, since all three are read
            // unconditionally.
            var item = new AssetItemModel
            {
                name = entity.assetId.value,
                path = entity.path.value,
                type = entity.type.value,
                version = entity.patchVersion.value,
            };

            assetList.Add(JsonUtility.ToJson(item));
        }

        // Items are serialized one by one with JsonUtility and wrapped into a JSON array by hand;
        // an empty group saves "[]".
        var json = string.Join(",", assetList);
        json = "[" + json + "]";
        Services.Storage.Save<string>("PatchAssetConfig", json);
    }
}
