/*
 * Keeps asset entities in step with a remote manifest by comparing a remote timestamp with the
 * stored patch version and, when it is newer, downloading and storing the asset config before
 * rebuilding the download queue. Config entries create or update entities in the asset context,
 * and those of type excel whose remote version beats both local and patch versions are queued in
 * _updatingAssets. UpdateAsset requests each queued asset, responses collect in _updatedAssets,
 * and once every queued asset has data SaveAsset writes them all and raises their patch versions.
 * CheckAssetConfigLastUpdate is the entry point; only LoadRemoteAssetConfig fills the queue, so
 * other branches download whatever is already queued.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYQ.Data.Tool;
using Entitas;
using UnityEngine;

public class AssetService: IAssetService
{
    public void CheckAssetConfigLastUpdate()
    {
        Debug.Log("CheckAssetConfigLastUpdate start");
        // On a network failure or a non-200 code this falls back to UpdateAsset with the current
        // queue, but invalid JSON returns without fetching anything.
        Services.Network.Get("https://assets.example/manifest.json",
            ((response, code, success, url) =>
            {
                if (success && code==200)
                {
                    string jsonstring = System.Text.Encoding.UTF8.GetString(response);
                    if(!JsonSplit.IsJson(jsonstring)) {Debug.Log("CheckAssetConfigLastUpdate Error Json"); return;}
                    var remoteAsset = JsonUtility.FromJson<AssetLastUpdateModel>(jsonstring);

                    var remoteVersion = remoteAsset.asset_last_update;
                    // A missing key counts as version 0, so on first run any positive remote
                    // timestamp triggers a config reload.
                    var localVersion = Services.Storage.KeyExists("PatchAssetVersion")? Services.Storage.Load<long>("PatchAssetVersion"):0;
                    Debug.Log($" version localVersion={localVersion} remoteVersion={remoteVersion} ");
                
                    // Example: remote 15 and local 12 reload the config; remote 12 and local 12
                    // skip straight to downloading.
                    if (remoteVersion > localVersion)
                    {
                        LoadRemoteAssetConfigFormService(remoteVersion);
                    }
                    else
                    {
                        UpdateAsset();
                    }
                }
                else
                {
                    UpdateAsset();
                }
            }));
    }

    private void LoadRemoteAssetConfigFormService(long remoteVersion)
    {
        Debug.Log($"LoadRemoteAssetConfigFormService remoteVersion = {remoteVersion}");
        // A failed request does nothing here: the patch version is not saved, so the next check
        // sees the remote as newer again and retries.
        Services.Network.Get("https://assets.example/asset-version.json",
            ((response, code, success, url) =>
            {
                if (success && code==200)
                {
                    string jsonstring = System.Text.Encoding.UTF8.GetString(response);
                    if(!JsonSplit.IsJson(jsonstring)) {Debug.Log("LoadRemoteAssetConfigFormService Error Json"); return;}
                    // The version is stored only after valid JSON arrives, and
                    // LoadRemoteAssetConfig must run before UpdateAsset because it fills the queue
                    // UpdateAsset walks.
                    Services.Storage.Save<string>("RemoteAssetConfig", jsonstring);
                    Services.Storage.Save<long>("PatchAssetVersion", remoteVersion);
                    Debug.Log($"LoadRemoteAssetConfigFormService update PatchAssetVersion = {remoteVersion}");
                    LoadRemoteAssetConfig();
                    UpdateAsset();
                }
            }));

    }


    /// <summary>
    /// Assets to download in the current pass; cleared and rebuilt by LoadRemoteAssetConfig.
    /// </summary>
    private List<AssetEntity> _updatingAssets = new List<AssetEntity>();

    /// <summary>
    /// Downloaded bytes per asset; never cleared between passes, so earlier entries stay and are
    /// written again by SaveAsset.
    /// </summary>
    private Dictionary<AssetEntity, byte[]> _updatedAssets = new Dictionary<AssetEntity, byte[]>();
    private bool isNeedUpdateAsset(AssetEntity assetEntity)
    {
        // Absent versions count as -1. Example: local 3, patch 5 gives current 5, so remote 5
        // needs no update while remote 6 does.
        long localVersion = (assetEntity.hasLocalVersion ? assetEntity.localVersion.value: -1);
        long patchVersion = (assetEntity.hasPatchVersion ? assetEntity.patchVersion.value: -1);
        long currentVersion = Math.Max(localVersion, patchVersion);  
        //暂时只检测 type=excel
        return assetEntity.hasType && assetEntity.type.value.Equals("excel") && assetEntity.hasRemoteVersion && assetEntity.remoteVersion.value > currentVersion;
    }
    public void LoadRemoteAssetConfig()
    {
        Debug.Log("LoadRemoteAssetConfig");

        // Only the queue is reset here; _updatedAssets keeps its data.
        _updatingAssets.Clear();

        if (Services.Storage.KeyExists("RemoteAssetConfig"))
        {
            // An empty stored string falls through to the bundled default config.
            var json = (string) Services.Storage.Load<object>("RemoteAssetConfig");
            if(!string.IsNullOrEmpty(json))
            {
                var assetConfig = JsonUtility.FromJson<Sources.Models.AppVersion.AssetConfigModel>(json);
                if(assetConfig != null)
                {
                    foreach (var item in assetConfig.items)
                    {
                        // Entries with an empty name are skipped.
                        if(!item.name.Equals(""))
                        {
                            var assetEntity = Contexts.sharedInstance.asset.GetEntityWithAssetId(item.name);
                            if(assetEntity != null)
                            {
                                // An existing entity keeps its type and path; only its remote
                                // version changes.
                                assetEntity.ReplaceRemoteVersion(item.version);
                            
                            }
                            else{

                                assetEntity = Contexts.sharedInstance.asset.CreateEntity();
                                assetEntity.AddAssetId(item.name);
                                assetEntity.AddType(item.type);
                                assetEntity.AddPath(item.path);
                                assetEntity.AddRemoteVersion(item.version);
                            }
                            if(isNeedUpdateAsset((assetEntity)))
                            {
                                // Dropping stale data makes the completion check in
                                // HandleAssetUpdateResponse wait for a fresh download of this
                                // asset.
                                _updatedAssets.Remove(assetEntity);//重新更新后 remove 再add
                                _updatingAssets.Add(assetEntity);
                            }
                        }
                    }
                }
            }
            else{
                // The default config only sets remote versions; it queues nothing for download.
                LoadDefaultRemoteAssetConfig();
            }
        }
        else
        {
            LoadDefaultRemoteAssetConfig();
        }
        
    }

    private void HandleAssetUpdateResponse(AssetEntity assetEntity, byte[] data)
    {
        
        // Remove comes before Add because Dictionary.Add throws on an existing key; a repeated
        // response overwrites the old data.
        _updatedAssets.Remove(assetEntity);//重新更新后 remove 再add
        _updatedAssets.Add(assetEntity, data);
        var success = true;
        // Saving waits until every queued asset has data in _updatedAssets.
        foreach (var asset in _updatingAssets)
        {
            if(!_updatedAssets.ContainsKey(asset))
            {
                success = false;
                break;
            }
        }
        if(success)
        {
            SaveAsset();
        }
    }

    private void SaveAsset()
    {
        foreach (var keyValue in _updatedAssets)
        {
            Debug.Log($"saveAsset assetId = {keyValue.Key.assetId.value}, remoteVersion = {keyValue.Key.remoteVersion.value}");
            // Bytes are stored as UTF-8 text under the asset id as the storage key.
            Services.Storage.Save<string>(keyValue.Key.assetId.value, System.Text.Encoding.UTF8.GetString(keyValue.Value));
            // Raising the patch version to the remote one makes isNeedUpdateAsset return false for
            // this asset until the remote version grows.
            keyValue.Key.ReplacePatchVersion(keyValue.Key.remoteVersion.value);
        }
    }

    private void UpdateAsset()
    {
        foreach (var assetEntity in _updatingAssets)
        {
            Debug.Log("Do Services.Network.Get =========== "+assetEntity.assetId.value);
            // The URL is the base plus the entity path, and each callback keeps its own entity;
            // failed responses are ignored, so one failed asset holds back SaveAsset for the whole
            // pass.
            Services.Network.Get("https://assets.example/" + assetEntity.path.value,((response, code, success, url) =>
            {
                if(success && code==200)
                {
                    HandleAssetUpdateResponse(assetEntity, response);
                }
            }));
        }

    }

    private void LoadDefaultRemoteAssetConfig()
    {
        Debug.Log("LoadDefaultRemoteAssetConfig");
        // Read from a bundled resource rather than from storage.
        var assetConfig = (Sources.Models.AppVersion.AssetConfigModel) Services.Storage.LoadJsonResource("Configs/default-remote-asset-version.json", typeof(Sources.Models.AppVersion.AssetConfigModel));
        if(assetConfig != null)
        {
            foreach (var item in assetConfig.items)
            {
                if(!item.name.Equals(""))
                {
                    var assetEntity = Contexts.sharedInstance.asset.GetEntityWithAssetId(item.name);
                            if(assetEntity != null)
                            {
                                assetEntity.ReplaceRemoteVersion(item.version);
                            
                            }
                            else{

                                assetEntity = Contexts.sharedInstance.asset.CreateEntity();
                                assetEntity.AddAssetId(item.name);
                                assetEntity.AddType(item.type);
                                assetEntity.AddPath(item.path);
                                assetEntity.AddRemoteVersion(item.version);
                            }
                }
            }
        }
    }

}
