// Stand-in for Easy Save 3 (global ES3, ES3Settings): a key-value store kept as JSON in
// SaveFile.es3 under Application.persistentDataPath, each value with its type, plus raw file reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using UnityEngine;

public static class ES3
{
    public enum Location
    {
        File
    }

    const string DefaultFile = "SaveFile.es3";

    static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
    {
        ContractResolver = new FieldsResolver(),
        DateParseHandling = DateParseHandling.None
    };

    public static void Save(string key, object value)
    {
        var entries = ReadEntries();
        entries[key] = value == null
            ? new Entry()
            : new Entry
            {
                __type = value.GetType().FullName + ", " + value.GetType().Assembly.GetName().Name,
                value = JToken.FromObject(value, JsonSerializer.Create(Settings))
            };
        WriteEntries(entries);
    }

    public static void DeleteKey(string key)
    {
        var entries = ReadEntries();
        if (entries.Remove(key))
        {
            WriteEntries(entries);
        }
    }

    public static bool KeyExists(string key)
    {
        return ReadEntries().ContainsKey(key);
    }

    /// <summary>The value comes back as the type it was saved with; a missing key throws.</summary>
    public static T Load<T>(string key)
    {
        Entry entry;
        if (!ReadEntries().TryGetValue(key, out entry))
        {
            throw new KeyNotFoundException("Key \"" + key + "\" was not found in " + DefaultFile);
        }
        if (entry.__type == null)
        {
            return default(T);
        }
        return (T)entry.value.ToObject(Type.GetType(entry.__type, true), JsonSerializer.Create(Settings));
    }

    public static string LoadRawString(string filePath)
    {
        return File.ReadAllText(FullPath(filePath));
    }

    /// <summary>
    /// settings is ignored here, as in FileExists with settings below; in Easy Save the settings
    /// can choose another location, encryption or compression.
    /// </summary>
    public static byte[] LoadRawBytes(string filePath, ES3Settings settings)
    {
        return File.ReadAllBytes(FullPath(filePath));
    }

    public static bool FileExists(string filePath)
    {
        return File.Exists(FullPath(filePath));
    }

    public static bool FileExists(string filePath, ES3Settings settings)
    {
        return FileExists(filePath);
    }

    /// <summary>Reads an audio file at once.</summary>
    public static AudioClip LoadAudio(string audioFilePath, AudioType audioType)
    {
        // audioType is ignored here; Easy Save uses it to decode the clip.
        var path = FullPath(audioFilePath);
        return File.Exists(path) ? AudioClip.FromFile(File.ReadAllBytes(path), Path.GetExtension(path)) : null;
    }

    /// <summary>A relative path is taken from Application.persistentDataPath.</summary>
    static string FullPath(string filePath)
    {
        return Path.Combine(Application.persistentDataPath, filePath);
    }

    static Dictionary<string, Entry> ReadEntries()
    {
        var path = FullPath(DefaultFile);
        if (!File.Exists(path))
        {
            return new Dictionary<string, Entry>();
        }
        return JsonConvert.DeserializeObject<Dictionary<string, Entry>>(File.ReadAllText(path), Settings);
    }

    static void WriteEntries(Dictionary<string, Entry> entries)
    {
        var path = FullPath(DefaultFile);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, JsonConvert.SerializeObject(entries, Formatting.Indented, Settings));
    }

    class Entry
    {
        public string __type;
        public JToken value;
    }

    /// <summary>Objects are written by their public fields, as the engine serializes them.</summary>
    class FieldsResolver : DefaultContractResolver
    {
        protected override List<MemberInfo> GetSerializableMembers(Type objectType)
        {
            return new List<MemberInfo>(objectType.GetFields(BindingFlags.Public | BindingFlags.Instance));
        }
    }
}

public class ES3Settings
{
    public ES3.Location location;
}
