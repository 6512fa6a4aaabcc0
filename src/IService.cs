/*
 * Declares the service contracts the game calls through: battle timing and key bookkeeping, config
 * text lookup, logging, trial audio, networking, file and key-value storage, and view creation.
 * Network calls return nothing and answer through OnResponseDelegate. Asset downloads also report
 * through OnDownloadProgressDelegate. The storage loaders that return object leave the cast to the
 * caller.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Dividing downloaded by downloadLength gives the fraction done, for example 512 of 2048 is 0.25.
/// Both values are long, so they must be cast before dividing, or integer division yields 0. A
/// downloadLength of 0 cannot be divided by at all.
/// </summary>
public delegate void OnDownloadProgressDelegate(string url, long downloaded, long downloadLength);
/// <summary>
/// The url is passed back with the result, so one callback can serve several requests and tell
/// apart which one answered.
/// </summary>
public delegate void OnResponseDelegate(byte[] response, int statusCode, bool isSuccess, string url);

/// <summary>
/// Keeps the config tables up to date with the remote asset list.
/// </summary>
public interface IAssetService
{
    void CheckAssetConfigLastUpdate();
    void LoadRemoteAssetConfig();
}
public interface IBattleService
{
    void Update();
    void SetBattleEntity(BattleEntity battle);
    void AddKey(KeyEntity keyEntity);
    void MapKey(KeyEntity keyEntity, BaseKey key);
    void SortKeys();
    void SetDelay(float delay);
    float GetCurTime();
    void SetCurTime(float curTime);
    float GetStartTime();
    void SetStartTime(float startTime);
    float GetEndTime();
    void SetEndTime(float endTime);
    /// <summary>
    /// The interface has no setter for the song duration, so callers can only read it.
    /// </summary>
    float GetSongDuration();
    float GetSpeed();
    void SetSpeed(float speed);
    void AddSpeedToKey(int keyIndex, float speed);
    void SetRollbackTime(float rollbackTime);
    float GetItemHeight();
    void SetItemHeight(float height);
    float GetKeyHitTestUp();
    float GetKeyHitTestDown();
    float GetMp3Delay();
    float GetYoutubeDelay();
    void StartBattle();
    void GameOver();
}
public interface IConfigService
{
    string GetSongName(string tid);
}
public interface ILogService
{
    void Log(string message);
    void Info(string message);
    void Warning(string message);
    void Error(string message);
}
public interface IMp3ListenServices
{
    void SetReady(bool val);
    AudioSource GetAudioSource();
    void DownloadTrailMp3(string songId);
    void PlayTrailMp3(string songId);
}
public interface INetworkService
{
    void Get(string url, OnResponseDelegate callback);
    void Post(string url, Dictionary<string, string> requestParams, OnResponseDelegate callback);
    void Download(string url, string destFilePath, OnResponseDelegate callback);
    /// <summary>
    /// Unlike Download, this call also takes a version and a progress callback. The version is a
    /// long, the same type as the patch version that AnyPatchVersion listeners receive.
    /// </summary>
    void DownloadAsset(string url, string destFilePath, long version, OnResponseDelegate callback, OnDownloadProgressDelegate onProgress);
}
public interface ISongUpdateServices
{
    void UpdateSongMp3(string songId, AssetEntity assetEntity);
    void UpdateDormezoFile(string songId, AssetEntity assetEntity);
}
public interface IStorageService
{
    object LoadDormezoFile(string filepath);
    object LoadDormezoFileFromResources(string path);
    object LoadJsonFile(string filepath, Type type);
    T LoadResource<T>(string path) where T : UnityEngine.Object;
    object LoadJsonResource(string filepath, Type type);
    T[] ArrayFromJsonFile<T>(string filepath);
    T Load<T>(string key);
    void Save<T>(string key, object value);
    bool KeyExists(string key);
    bool ResourceExists(string path);
    void Decompress(string source, string destination);
    string TempPath(string url);
    string SongDormezoDownloadPath(string url);
    string SongMp3DownloadPath(string url);
    string SongPictureDownloadPath(string url);
    string TrailMp3DownloadPath(string url);
    string AvatarDownloadPath(string avatarUrl);
    bool FileExists(string path);
    bool ResourceFileExists(string path);
    bool DownloadFileExists(string path);
    bool RawFileExists(string path);
    bool DirectoryExists(string path);
    void DeleteFile(string path);
    void DeleteDirectory(string path, bool recursive);
    void CreateDirectory(string path);
    AudioClip LoadAudio(string path);
    string temporaryCachePath { get; }
    string CombinePath(params string[] paths);
    void SaveData(string key, string jsonData);
    void SaveData(string key, Dictionary<string, object> dict);
    /// <summary>
    /// GetDataWithKey returns the dictionary form of what SaveData stores under a key. Data saved
    /// through the JSON-string overload is read back the same way.
    /// </summary>
    Dictionary<string, object> GetDataWithKey(string key);
}
/// <summary>
/// InitializeView and RefreshView receive the same Contexts and untyped entity. DestroyView takes
/// no arguments, so a controller has to keep whatever it needs for teardown.
/// </summary>
public interface IViewController
{
    void InitializeView(Contexts contexts, Entitas.IEntity entity);
    void RefreshView(Contexts contexts, Entitas.IEntity entity);
    void DestroyView();
}
public interface IViewService
{
    GameObject LoadAsset(Contexts contexts, Entitas.IEntity entity, string assetName);
    GameObject LoadUI(Contexts contexts, Entitas.IEntity entity, string assetName);
}
