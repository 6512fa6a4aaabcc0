/*
 * Provides storage on top of Unity Resources, ES3, System.IO and DataManager. It loads JSON and
 * song data either from Resources or from files, and a song is returned only when SongModel
 * accepts its bytes. The download-path methods create their folder under persistentDataPath on
 * demand and build file names from the id or from an MD5 of the URL. Key-value data goes through
 * DataManager, with dictionaries stored as MiniJSON strings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Sources.Mono.Utils;
using UnityEngine;

public class UnityStorageService : IStorageService
{
    public object LoadJsonFile(string filepath, Type type)
    {
        return JsonUtility.FromJson(ES3.LoadRawString(filepath), type);
    }

    public T LoadResource<T>(string path) where T : UnityEngine.Object
    {
        return Resources.Load<T>(path);
    }

    public object LoadJsonResource(string filepath, Type type)
    {
        // Resources paths are given without an extension, so ".json" is stripped first. A missing
        // asset returns null.
        TextAsset asset = Resources.Load<TextAsset>(filepath.Replace(".json", ""));
        return asset == null ? null : JsonUtility.FromJson(asset.text, type);
    }

    public object LoadDormezoFile(string path)
    {
        var settings = new ES3Settings();
        settings.location = ES3.Location.File;
        byte[] data = ES3.LoadRawBytes(path, settings);
        SongModel songModel = new SongModel();
        // SongModel.InitWithData decides whether the bytes are usable; the method returns null
        // when it rejects them.
        if (songModel.InitWithData(data))
        {
            return songModel;
        }

        return null;
    }

    public object LoadDormezoFileFromResources(string path)
    {
        var asset = Resources.Load<TextAsset>(path);
        if (asset != null)
        {
            SongModel songModel = new SongModel();
            if (songModel.InitWithData(asset.bytes))
            {
                return songModel;
            }
        }

        return null;
    }

    public T[] ArrayFromJsonFile<T>(string filepath)
    {
        TextAsset asset = Resources.Load<TextAsset>(filepath.Replace(".json", ""));
        return asset == null ? null : JsonUtils.ArrayFromJson<T>(asset.text);
    }

    public T Load<T>(string key)
    {
        return DataManager.Load<T>(key);
    }

    public void Save<T>(string key, object value)
    {
        DataManager.Save<T>(key, value);
    }

    public bool KeyExists(string key)
    {
        return DataManager.KeyExists(key);
    }

    public bool ResourceExists(string path)
    {
        // Checks existence by loading the asset itself.
        return Resources.Load(path) != null;
    }

    public void Decompress(string source, string destination)
    {
    }

    public string TempPath(string url)
    {
        if (!Directory.Exists(Path.Combine(Application.persistentDataPath, "Temp")))
            Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "Temp"));
        // The file is named by the URL's hash code, so the same URL gives the same temp file.
        return Path.Combine(Application.persistentDataPath, "Temp", $"{url.GetHashCode()}.tmp");
    }

    public string SongDormezoDownloadPath(string assetId)
    {
        if (!Directory.Exists(Path.Combine(Application.persistentDataPath, "Songs")))
            Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "Songs"));
        return Path.Combine(Application.persistentDataPath, "Songs", assetId + ".dormezo");
    }

    public string SongMp3DownloadPath(string assetId)
    {
        if (!Directory.Exists(Path.Combine(Application.persistentDataPath, "Mp3")))
            Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "Mp3"));
        return Path.Combine(Application.persistentDataPath, "Mp3", assetId + ".mp3");
    }

    public string SongPictureDownloadPath(string url)
    {
        if (!Directory.Exists(Path.Combine(Application.persistentDataPath, "SongPicture")))
            Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "SongPicture"));
        // An MD5 of the URL gives a fixed-length file name, and the same URL always maps to the
        // same cached image.
        string md5File = EncryptUtils.MD5Encrypt(url);
        return Path.Combine(Application.persistentDataPath, "SongPicture", md5File + ".jpg");
    }

    public string TrailMp3DownloadPath(string url)
    {
        if (!Directory.Exists(Path.Combine(Application.persistentDataPath, "TrailMp3")))
            Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "TrailMp3"));
        string md5File = EncryptUtils.MD5Encrypt(url);
        return Path.Combine(Application.persistentDataPath, "TrailMp3", md5File + ".mp3");
    }

    public string AvatarDownloadPath(string avatarUrl)
    {
        if (!Directory.Exists(Path.Combine(Application.persistentDataPath, "Avatars")))
            Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "Avatars"));
        string md5File = EncryptUtils.MD5Encrypt(avatarUrl);
        // Unlike the other paths, avatar files get no extension.
        return Path.Combine(Application.persistentDataPath, "Avatars", md5File);
    }

    public bool FileExists(string path)
    {
        var settings = new ES3Settings();
        settings.location = ES3.Location.File;
        // Checks with ES3's File location, while RawFileExists uses ES3's default settings.
        return ES3.FileExists(path, settings);
    }

    public bool ResourceFileExists(string path)
    {
        return Resources.Load(path) != null;
    }

    public bool RawFileExists(string path)
    {
        return ES3.FileExists(path);
    }

    public bool DownloadFileExists(string path)
    {
        var settings = new ES3Settings();
        settings.location = ES3.Location.File;
        return ES3.FileExists(path, settings);
    }

    public bool DirectoryExists(string path)
    {
        return Directory.Exists(path);
    }

    public void DeleteFile(string path)
    {
        // Existence is checked through ES3's file location before System.IO deletes the file.
        if (FileExists(path))
        {
            File.Delete(path);
        }
    }

    public void DeleteDirectory(string path, bool recursive)
    {
        if (DirectoryExists(path))
        {
            Directory.Delete(path, recursive);
        }
    }

    public void CreateDirectory(string path)
    {
        if (!DirectoryExists(path))
        {
            Directory.CreateDirectory(path);
        }
    }

    public AudioClip LoadAudio(string path)
    {
        return ES3.LoadAudio(path, AudioType.MPEG);
    }

    public string temporaryCachePath => Application.temporaryCachePath;

    public string CombinePath(params string[] paths)
    {
        return Path.Combine(paths);
    }

    public void SaveData(string key, string jsonData)
    {
        DataManager.Save<string>(key, jsonData);
    }

    public void SaveData(string key, Dictionary<string, object> dict)
    {
        // Stored as a JSON string so that GetDataWithKey can rebuild the dictionary.
        string rawString = MiniJSON.Json.Serialize(dict);
        DataManager.Save<string>(key, rawString);
    }

    public Dictionary<string, object> GetDataWithKey(string key)
    {
        Dictionary<string, object> dict = null;
        // The stored value is cast to string. A key with nothing stored gives null, and the method
        // then returns a null dictionary.
        var jsonData = (string)DataManager.Load<object>(key);
        if (jsonData != null)
        {
            dict = (Dictionary<string, object>)MiniJSON.Json.Deserialize(jsonData);
        }

        return dict;
    }
}
