/*
 * Downloads a new remote version of a song's audio file or data file for an asset entity and
 * records the outcome on it. Both methods follow one path: skip if a download is in flight, mark
 * DOWNLOADING, log an analytics event, download to a per-asset storage path, then on success copy
 * RemoteVersion into PatchVersion and mark DOWNLOADED, or mark ERROR on failure. Progress is
 * written to DownloadProgress during the download.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public class SongUpdateServices : ISongUpdateServices
{
    public void UpdateSongMp3(string songId, AssetEntity assetEntity)
    {
        // Only DOWNLOADING blocks a new request; DOWNLOADED and ERROR entities are downloaded
        // again, so a failed download can be retried.
        if (assetEntity.hasDownloadStatus)
        {
            switch (assetEntity.downloadStatus.value)
            {
                case Status.DOWNLOADING:
                {
                    Debug.Log($"UpdateSongMp3 for songId = " + songId + " asset is downloading");
                    return;
                }
            }
        }

        assetEntity.ReplaceDownloadStatus(Status.DOWNLOADING);
        // The download URL is a fixed base address followed by the asset path.
        string downloadUrl = $"https://assets.songgame.example/" + assetEntity.path.value;
        Debug.Log(string.Format("UpdateSongMp3 for songId = " + songId + " start, downloadUrl = {0}",
            downloadUrl));

        //告诉服务器
        Dictionary<string, object> eventDict = new Dictionary<string, object> {{"song_id", songId}};
        Contexts.sharedInstance.analytics.LogEvent("DormezoDownloadSongMp3", eventDict);

        string assetDir = Services.Storage.SongMp3DownloadPath(assetEntity.assetId.value);
        // The entity must carry RemoteVersion, and both callbacks keep writing to this same entity
        // until the download finishes.
        Services.Network.DownloadAsset(downloadUrl, assetDir, assetEntity.remoteVersion.value, (resp, code, success, url) =>
        {
            // success must be set and the code must be 200, 206 or 304; the is pattern binds
            // tighter than &&.
            if (success && code is 200 or 206 or 304)
            {
                Debug.Log($"UpdateSongMp3 for songId = {songId} success, assetDir = {assetDir}");

                //告诉服务器
                Contexts.sharedInstance.analytics.LogEvent("DormezoDownloadSongMp3Success", eventDict);

                // Replacing PatchVersion is the change PatchAssetUpdateSystem collects, so the new
                // version is persisted to the patch config.
                assetEntity.ReplacePatchVersion(assetEntity.remoteVersion.value);
                assetEntity.ReplaceDownloadStatus(Status.DOWNLOADED);
            }
            else
            {
                Debug.Log(string.Format("UpdateSongMp3 for songId = {0} http error, code = {1}", songId, code));
                assetEntity.ReplaceDownloadStatus(Status.ERROR);
            }
        }, (url, downloaded, length) =>
        {
            // Progress is the fraction downloaded over length, for example 512 of 2048 bytes gives
            // 0.25.
            assetEntity.ReplaceDownloadProgress(downloaded / (float) length);
        });
    }


    /// <summary>
    /// Same flow as UpdateSongMp3, with the data-file storage path and its own analytics event
    /// names.
    /// </summary>
    public void UpdateDormezoFile(string songId, AssetEntity assetEntity)
    {
        if (assetEntity.hasDownloadStatus)
        {
            switch (assetEntity.downloadStatus.value)
            {
                case Status.DOWNLOADING:
                {
                    Debug.Log($"UpdateDormezoFile for songId = " + songId + " asset is downloading");
                    return;
                }
            }
        }

        assetEntity.ReplaceDownloadStatus(Status.DOWNLOADING);
        string downloadUrl = $"https://assets.songgame.example/" + assetEntity.path.value;
        Debug.Log(string.Format("UpdateDormezoFile for songId = " + songId + " start, downloadUrl = {0}",
            downloadUrl));

        Dictionary<string, object> eventDict = new Dictionary<string, object> {{"song_id", songId}};
        //告诉服务器
        Contexts.sharedInstance.analytics.LogEvent("DormezoDownloadSongJson", eventDict);

        string assetDir = Services.Storage.SongDormezoDownloadPath(assetEntity.assetId.value);
        Services.Network.DownloadAsset(downloadUrl, assetDir, assetEntity.remoteVersion.value, (resp, code, success, url) =>
        {
            if (success && code is 200 or 206 or 304)
            {
                Debug.Log($"UpdateDormezoFile for songId = {songId} success, assetDir = {assetDir}");

                //告诉服务器
                Contexts.sharedInstance.analytics.LogEvent("DormezoDownloadSongJsonSuccess", eventDict);
                assetEntity.ReplacePatchVersion(assetEntity.remoteVersion.value);
                assetEntity.ReplaceDownloadStatus(Status.DOWNLOADED);
            }
            else
            {
                Debug.Log(string.Format("UpdateDormezoFile for songId = {0} http error, code = {1}", songId, code));
                assetEntity.ReplaceDownloadStatus(Status.ERROR);
            }
        }, (url, downloaded, length) =>
        {
            // Same fraction as the audio download, for example 1024 of 4096 bytes gives 0.25.
            assetEntity.ReplaceDownloadProgress(downloaded / (float) length);
        });
    }
}
