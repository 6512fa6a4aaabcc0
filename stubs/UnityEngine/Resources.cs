// Stand-in for UnityEngine.Resources, TextAsset and JsonUtility. Resources.Load reads files under
// Engine.resourcesPath; prefabs are built from small descriptions (see PrefabLoader below).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        internal byte[] m_Bytes;

        public byte[] bytes
        {
            get { return m_Bytes; }
        }

        public string text
        {
            get
            {
                var bom = Encoding.UTF8.GetPreamble();
                var skip = m_Bytes.Length >= 3 && m_Bytes[0] == bom[0] && m_Bytes[1] == bom[1] && m_Bytes[2] == bom[2] ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
            }
        }
    }

    /// <summary>
    /// Loads by path without extension, as Unity does: .json/.txt/.bytes give a TextAsset,
    /// .mp3/.wav/.ogg an AudioClip, .asset a ScriptableObject; a GameObject (or anything under
    /// "Prefabs/") is a prefab; a Sprite, Texture2D or Font is blank and needs no file. The same
    /// path gives the same object.
    /// </summary>
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();
        static readonly string[] s_TextExtensions = { ".json", ".txt", ".bytes" };
        static readonly string[] s_AudioExtensions = { ".mp3", ".wav", ".ogg" };

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            var type = systemTypeInstance;
            var file = FindFile(path);
            var extension = file == null ? "" : Path.GetExtension(file).ToLowerInvariant();
            Type kind = null;
            if (type == typeof(GameObject) || (type == typeof(Object) && path.StartsWith("Prefabs/")))
                kind = typeof(GameObject);
            else if (Array.IndexOf(s_TextExtensions, extension) >= 0 && type.IsAssignableFrom(typeof(TextAsset)))
                kind = typeof(TextAsset);
            else if (Array.IndexOf(s_AudioExtensions, extension) >= 0 && type.IsAssignableFrom(typeof(AudioClip)))
                kind = typeof(AudioClip);
            else if (extension == ".asset")
                kind = typeof(ScriptableObject);
            else if (type == typeof(Sprite) || type == typeof(Font))
                kind = type;
            else if (type == typeof(Texture2D) || type == typeof(Texture))
                kind = typeof(Texture2D);
            if (kind == null)
                return null;
            var key = kind.Name + ":" + path;
            Object asset;
            if (s_Loaded.TryGetValue(key, out asset))
                return asset;
            var name = path.Substring(path.LastIndexOf('/') + 1);
            if (kind == typeof(GameObject))
                return PrefabLoader.Load(path, name, key);
            if (kind == typeof(TextAsset))
                asset = new TextAsset { m_Bytes = File.ReadAllBytes(file) };
            else if (kind == typeof(AudioClip))
                asset = AudioClip.FromFile(File.ReadAllBytes(file), extension);
            else if (kind == typeof(ScriptableObject))
                asset = LoadScriptableObject(file);
            else
                asset = (Object)Activator.CreateInstance(kind, true);
            asset.name = name;
            s_Loaded[key] = asset;
            return asset;
        }

        /// <summary>
        /// A ScriptableObject asset: a .asset file of JSON, "m_Script" naming its class (type name or
        /// full name) beside the values of its serialized fields.
        /// </summary>
        static Object LoadScriptableObject(string file)
        {
            var json = JObject.Parse(File.ReadAllText(file));
            return (Object)JsonUtility.FromJson(json.ToString(), PrefabLoader.FindType((string)json["m_Script"]));
        }

        /// <summary>The file with that name and any extension; the name's case does not matter.</summary>
        static string FindFile(string path)
        {
            var full = Path.Combine(Engine.resourcesPath, path);
            var folder = Path.GetDirectoryName(full);
            var name = Path.GetFileName(full);
            if (!Directory.Exists(folder))
                return null;
            foreach (var file in Directory.GetFiles(folder))
            {
                if (string.Equals(Path.GetFileNameWithoutExtension(file), name, StringComparison.OrdinalIgnoreCase))
                    return file;
            }
            return null;
        }

        /// <summary>Loaded at once; the request is done when the next frame sees it.</summary>
        public static ResourceRequest LoadAsync(string path)
        {
            return new ResourceRequest { m_Asset = Load(path) };
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (var pair in new List<KeyValuePair<string, Object>>(s_Loaded))
            {
                if (ReferenceEquals(pair.Value, assetToUnload))
                    s_Loaded.Remove(pair.Key);
            }
        }
    }

    /// <summary>
    /// Builds a prefab from Resources/&lt;load path&gt;.json; without that file the prefab is a blank
    /// placeholder. The file (every key optional):
    /// {
    ///   "components": ["BattlePanel", "UnityEngine.Canvas"],   root components: type name or full name
    ///   "fields": { "keyPrefab": "Prefabs/3DKeys/SingleKey",    field -> the prefab it points to,
    ///               "effects": ["Prefabs/Effect/a", "Prefabs/Effect/b"],   or a list of them,
    ///               "text": null },                         or none (a reference left empty)
    ///   "children": { "msgText": null,                        game-typed field -> a blank child with
    ///                 "songList": "Prefabs/Ui/MainUI/SongList" },  that component, or a copy of the
    ///                                     prefab (or list of them) held as a part of this prefab
    ///   "lengths": { "stars": 3 },   length of an array or list field
    ///   "tag": "MainCamera",
    ///   "transforms": { "": { "position": [0, 918, 0], "rotation": [45, 0, 0] },   local place of the
    ///                   "KeyPanel/perfectLine": { "position": [0, -300, 0], "size": [750, 600] } },
    ///                                     root ("") or of a child by path, rotation in Euler degrees
    ///   "values": { "UnityEngine.ParticleSystem": { "m_Loop": false } },   serialized values of a
    ///                                     root component
    ///   "calls": { "AssetDownloadProgressListener._event": "LoadSongPanel.OnDownload" }   a
    /// }            component's UnityEvent field -> the root component method it calls (a persistent call)
    /// Fields of engine types (GameObject, Transform, engine components) always get blank children,
    /// Sprite fields blank sprites. The root holds just the components named (GetComponent adds no
    /// other); its children are placeholders. A component named in "components", "values" or a
    /// call's source may stand on a child, by its path: "btnsAnim/DOTweenAnimation.onComplete".
    /// </summary>
    static class PrefabLoader
    {
        sealed class Description
        {
            public List<string> components = new List<string>();
            public Dictionary<string, JToken> fields = new Dictionary<string, JToken>();
            public Dictionary<string, JToken> children = new Dictionary<string, JToken>();
            public Dictionary<string, int> lengths = new Dictionary<string, int>();
            public string tag;
            public Dictionary<string, Place> transforms = new Dictionary<string, Place>();
            public Dictionary<string, JObject> values = new Dictionary<string, JObject>();
            public Dictionary<string, string> calls = new Dictionary<string, string>();
        }

        sealed class Place
        {
            public float[] position;
            public float[] rotation;
            public float[] size;

            public void Apply(Transform transform)
            {
                if (position != null)
                    transform.localPosition = new Vector3(position[0], position[1], position[2]);
                if (rotation != null)
                    transform.localEulerAngles = new Vector3(rotation[0], rotation[1], rotation[2]);
                if (size != null)
                    ((RectTransform)transform).sizeDelta = new Vector2(size[0], size[1]);
            }
        }

        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        internal static GameObject Load(string path, string name, string key)
        {
            var root = new GameObject(name, true, true);
            Resources.s_Loaded[key] = root;
            var file = Path.Combine(Engine.resourcesPath, path + ".json");
            if (!File.Exists(file))
                return root;
            var description = JsonConvert.DeserializeObject<Description>(File.ReadAllText(file));
            root.m_Described = true;
            var components = new List<Component>();
            foreach (var typeName in description.components)
            {
                var slash = typeName.LastIndexOf('/');
                var type = FindType(typeName.Substring(slash + 1));
                if (type == null)
                    Debug.LogError("Prefab " + path + ": no component type " + typeName);
                else if (slash >= 0)
                    root.transform.Find(typeName.Substring(0, slash)).m_GameObject.AddComponent(type, true);
                else
                    components.Add(root.AddComponent(type, false));
            }
            foreach (var component in components)
            {
                foreach (var field in Engine.SerializedFields(component.GetType()))
                {
                    JToken prefabs;
                    int length;
                    if (description.fields.TryGetValue(field.Name, out prefabs))
                        field.SetValue(component, prefabs.Type == JTokenType.Null ? null : PrefabValue(field.FieldType, prefabs, null));
                    else if (description.children.TryGetValue(field.Name, out prefabs) && prefabs.Type != JTokenType.Null)
                        field.SetValue(component, PrefabValue(field.FieldType, prefabs, root));
                    else
                        Engine.FillField(component, field, description.lengths.TryGetValue(field.Name, out length) ? length : -1, description.children.ContainsKey(field.Name));
                }
            }
            if (description.tag != null)
                root.tag = description.tag;
            foreach (var pair in description.transforms)
                pair.Value.Apply(pair.Key == "" ? root.transform : root.transform.Find(pair.Key));
            foreach (var pair in description.values)
                JsonUtility.FromJsonOverwrite(pair.Value.ToString(), Part(root, pair.Key));
            foreach (var pair in description.calls)
            {
                var dot = pair.Key.LastIndexOf('.');
                var target = pair.Value.Split('.');
                var owner = Part(root, pair.Key.Substring(0, dot));
                var unityEvent = (Events.UnityEventBase)Engine.SerializedFields(owner.GetType()).First(f => f.Name == pair.Key.Substring(dot + 1)).GetValue(owner);
                var receiver = root.GetComponent(FindType(target[0]));
                unityEvent.m_PersistentCalls.Add(new KeyValuePair<Object, MethodInfo>(receiver, receiver.GetType().GetMethod(target[1])));
            }
            return root;
        }

        /// <summary>The component a key names: "Type" on the root, or "child/path/Type" on a child.</summary>
        static Component Part(GameObject root, string key)
        {
            var slash = key.LastIndexOf('/');
            var owner = slash < 0 ? root : root.transform.Find(key.Substring(0, slash)).m_GameObject;
            return owner.GetComponent(FindType(key.Substring(slash + 1)));
        }

        /// <summary>The prefab(s) a field points to; with a parent, copies held as parts of it.</summary>
        static object PrefabValue(Type type, JToken prefabs, GameObject parent)
        {
            if (prefabs.Type != JTokenType.Array)
                return PrefabPart(type, (string)prefabs, parent);
            var paths = prefabs.ToObject<string[]>();
            var elementType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
            var items = Array.CreateInstance(elementType, paths.Length);
            for (var i = 0; i < paths.Length; i++)
                items.SetValue(PrefabPart(elementType, paths[i], parent), i);
            return type.IsArray ? items : Activator.CreateInstance(type, items);
        }

        static object PrefabPart(Type type, string path, GameObject parent)
        {
            var prefab = Resources.Load<GameObject>(path);
            if (parent != null)
                prefab = Engine.ClonePart(prefab, parent);
            return type == typeof(GameObject) ? (object)prefab : prefab.GetComponent(type);
        }

        internal static Type FindType(string name)
        {
            Type found;
            if (s_Types.TryGetValue(name, out found))
                return found;
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (var type in types)
                {
                    if (type != null && typeof(Object).IsAssignableFrom(type) && (type.FullName == name || type.Name == name))
                        found = found ?? type;
                }
            }
            s_Types[name] = found;
            return found;
        }
    }

    /// <summary>Maps the fields Unity serializes (public or [SerializeField]) through Newtonsoft.Json.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerSettings s_Settings = new JsonSerializerSettings { ContractResolver = new FieldResolver() };

        public static T FromJson<T>(string json)
        {
            return (T)FromJson(json, typeof(T));
        }

        public static object FromJson(string json, Type type)
        {
            return JsonConvert.DeserializeObject(json, type, s_Settings);
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            JsonConvert.PopulateObject(json, objectToOverwrite, s_Settings);
        }

        public static string ToJson(object obj)
        {
            return obj == null ? "" : JsonConvert.SerializeObject(obj, s_Settings);
        }

        sealed class FieldResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                return new List<MemberInfo>(Engine.SerializedFields(objectType));
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                property.Readable = true;
                property.Writable = true;
                return property;
            }
        }
    }
}
