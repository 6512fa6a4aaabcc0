// Stand-in only (not a Unity type): the host handle of the engine stand-in (the Player and the
// tests run frames through it) and the work a real engine does by itself: frames, lifecycle
// messages, SendMessage, Destroy, Instantiate and the filling-in of placeholder objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Virtual seconds per frame.</summary>
        public static float frameTime = 1f / 60f;
        /// <summary>Folder that Resources.Load reads.</summary>
        public static string resourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
        /// <summary>Backing folder of Application.persistentDataPath (set by the host before start).</summary>
        public static string persistentDataPath = Path.Combine(AppContext.BaseDirectory, "PersistentData");
        /// <summary>Host name -> base URL on this machine, e.g. "assets.example" -> "http://127.0.0.1:5123".</summary>
        public static readonly Dictionary<string, string> hostRedirects = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Touches of the next frame: Input reads them during RunFrame, which then clears the list,
        /// so a finger held down is handed in again each frame.
        /// </summary>
        public static readonly List<Touch> touches = new List<Touch>();

        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> s_Invokes = new List<Invocation>();
        internal static readonly List<AsyncOperation> s_Operations = new List<AsyncOperation>();
        static readonly List<Component> s_Live = new List<Component>();
        static readonly List<Object> s_PendingDestroy = new List<Object>();
        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();
        static bool s_SceneLoaded;

        internal sealed class Invocation
        {
            public readonly MonoBehaviour owner;
            public readonly string methodName;
            public readonly float time;
            public readonly int frame;

            public Invocation(MonoBehaviour owner, string methodName, float time, int frame)
            {
                this.owner = owner;
                this.methodName = methodName;
                this.time = time;
                this.frame = frame;
            }
        }

        /// <summary>
        /// Runs one frame: finished async operations become done, Start on behaviours not started
        /// yet, Update, Invoke timers, coroutines, LateUpdate, then the Destroys of the frame.
        /// </summary>
        public static void RunFrame()
        {
            if (!s_SceneLoaded)
                LoadScene();
            Time.Advance(frameTime);
            foreach (var operation in s_Operations.ToArray())
            {
                if (operation.Finished())
                {
                    s_Operations.Remove(operation);
                    operation.Complete();
                }
            }
            var live = s_Live.ToArray();
            foreach (var component in live)
            {
                if (component.m_Running && !component.m_Started && !component.m_Destroyed)
                {
                    component.m_Started = true;
                    Send(component, "Start");
                }
            }
            SendToRunning(live, "Update");
            foreach (var invocation in s_Invokes.ToArray())
            {
                if (invocation.frame >= Time.frameCount || invocation.time > Time.time)
                    continue;
                s_Invokes.Remove(invocation);
                var method = FindMethod(invocation.owner.GetType(), invocation.methodName, false);
                if (method == null)
                    Debug.LogError("Trying to Invoke method: " + invocation.owner.GetType().Name + "." + invocation.methodName + " couldn't be called.");
                else
                    Call(invocation.owner, method, null);
            }
            foreach (var coroutine in s_Coroutines.ToArray())
            {
                if (coroutine.Ready())
                    coroutine.Advance();
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
            SendToRunning(live, "LateUpdate");
            while (s_PendingDestroy.Count > 0)
            {
                var obj = s_PendingDestroy[0];
                s_PendingDestroy.RemoveAt(0);
                DestroyNow(obj);
            }
            touches.Clear();
        }

        static void SendToRunning(Component[] components, string message)
        {
            foreach (var component in components)
            {
                if (component.m_Running && component.m_Started && !component.m_Destroyed)
                    Send(component, message);
            }
        }

        /// <summary>
        /// Destroys every object (OnDisable/OnDestroy are sent) and clears the scene, Time, pending
        /// callbacks, loaded resources, the screen size and the Application.logMessageReceived
        /// handlers, as a fresh start of the app would.
        /// </summary>
        public static void Reset()
        {
            foreach (var go in s_Objects.ToArray())
            {
                if (go.transform.m_Parent == null)
                    DestroyNow(go);
            }
            s_Objects.Clear();
            s_Live.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Operations.Clear();
            s_PendingDestroy.Clear();
            touches.Clear();
            s_SceneLoaded = false;
            Time.Reset();
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
            Resources.s_Loaded.Clear();
            Application.ClearLogHandlers();
        }

        /// <summary>
        /// The scene's objects, made before the first frame as Unity loads a scene: each
        /// Resources/Scene/&lt;name&gt;.json describes one root object (in the prefab format, see
        /// PrefabLoader). One that is already there (made by the host or found by name) stays.
        /// </summary>
        static void LoadScene()
        {
            s_SceneLoaded = true;
            var folder = Path.Combine(resourcesPath, "Scene");
            var files = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.json") : new string[0];
            Array.Sort(files, StringComparer.Ordinal);
            foreach (var file in files)
            {
                var name = Path.GetFileNameWithoutExtension(file);
                if (!s_Objects.Exists(go => go.name == name && go.transform.m_Parent == null && !go.m_Destroyed))
                    SceneObject(name);
            }
        }

        /// <summary>A scene object no code made: built from its description, else a blank placeholder.</summary>
        internal static GameObject SceneObject(string name)
        {
            if (!File.Exists(Path.Combine(resourcesPath, "Scene", name + ".json")))
                return new GameObject(name, true, false);
            var go = (GameObject)Clone(Resources.Load<GameObject>("Scene/" + name), null, false, false, Vector3.zero, Quaternion.identity);
            go.name = name;
            return go;
        }

        /// <summary>
        /// UnitySendMessage: finds the active GameObject by name and calls the method by name
        /// (private too) with the string argument, as native code does.
        /// </summary>
        public static void SendMessage(string objectName, string methodName, string message)
        {
            var target = s_Objects.Find(go => go.name == objectName && !go.m_Destroyed && go.activeInHierarchy);
            if (target == null)
                Debug.LogWarning("SendMessage: object " + objectName + " not found!");
            else
                target.SendMessage(methodName, message ?? "");
        }

        /// <summary>Sends OnApplicationPause(paused) to every running behaviour, as the device does.</summary>
        public static void Pause(bool paused)
        {
            foreach (var component in s_Live.ToArray())
            {
                var method = FindMethod(component.GetType(), "OnApplicationPause", true);
                if (method != null && !component.m_Destroyed && method.GetParameters().Length == 1)
                    Call(component, method, new object[] { paused });
            }
        }

        /// <summary>Sends OnApplicationQuit to every behaviour; the objects stay.</summary>
        public static void Quit()
        {
            foreach (var component in s_Live.ToArray())
            {
                if (!component.m_Destroyed)
                    Send(component, "OnApplicationQuit");
            }
        }

        /// <summary>
        /// Brings the components of an object and its children in line with their active state:
        /// Awake once first active, then OnEnable and OnDisable as they turn on and off.
        /// </summary>
        internal static void Sync(GameObject go)
        {
            var active = !go.m_Asset && !go.m_Destroyed && go.activeInHierarchy;
            foreach (var component in go.m_Components.ToArray())
                Sync(component, active);
            foreach (var child in go.transform.m_Children.ToArray())
                Sync(child.m_GameObject);
        }

        internal static void Sync(Component component, bool active)
        {
            if (component is Transform || component.m_Destroyed)
                return;
            if (active && !component.m_Awoken)
            {
                component.m_Awoken = true;
                s_Live.Add(component);
                Send(component, "Awake");
                active = component.m_GameObject.activeInHierarchy;
            }
            var behaviour = component as Behaviour;
            var run = active && (behaviour == null || behaviour.enabled) && !component.m_Destroyed;
            if (run && !component.m_Running)
            {
                component.m_Running = true;
                Send(component, "OnEnable");
            }
            else if (!run && component.m_Running)
            {
                component.m_Running = false;
                if (!active)
                    StopCoroutines(component as MonoBehaviour);
                Send(component, "OnDisable");
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var coroutine in s_Coroutines)
            {
                if (ReferenceEquals(coroutine.m_Owner, owner))
                    coroutine.m_Done = true;
            }
        }

        static void Send(Component component, string message)
        {
            var method = FindMethod(component.GetType(), message, false);
            if (method != null && method.GetParameters().Length == 0)
                Call(component, method, null);
        }

        /// <summary>
        /// The most derived method of that name with at most one parameter, private ones too;
        /// one with a parameter is preferred when a value is passed, one without otherwise.
        /// </summary>
        static MethodInfo FindMethod(Type type, string name, bool withValue)
        {
            var key = type.AssemblyQualifiedName + "|" + name + "|" + withValue;
            MethodInfo found;
            if (s_Methods.TryGetValue(key, out found))
                return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
            {
                MethodInfo other = null;
                foreach (var method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (method.Name != name || method.IsGenericMethodDefinition)
                        continue;
                    var count = method.GetParameters().Length;
                    if (count == (withValue ? 1 : 0))
                        found = method;
                    else if (count <= 1)
                        other = method;
                }
                found = found ?? other;
            }
            s_Methods[key] = found;
            return found;
        }

        static void Call(object target, MethodInfo method, object[] args)
        {
            try
            {
                method.Invoke(target, method.GetParameters().Length == 0 ? null : args ?? new object[1]);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e);
            }
        }

        internal static void SendMessage(GameObject go, string methodName, object value, bool upwards, bool broadcast, bool requireReceiver)
        {
            var targets = new List<GameObject>();
            if (upwards)
            {
                for (var t = go.transform; t != null; t = t.m_Parent)
                    targets.Add(t.m_GameObject);
            }
            else if (broadcast)
            {
                foreach (var t in go.GetComponentsInChildren<Transform>(false))
                    targets.Add(t.m_GameObject);
            }
            else
            {
                targets.Add(go);
            }
            var received = false;
            foreach (var target in targets)
            {
                if (upwards && !target.activeInHierarchy)
                    continue;
                foreach (var component in target.m_Components.ToArray())
                {
                    var method = component is MonoBehaviour ? FindMethod(component.GetType(), methodName, value != null) : null;
                    if (method == null)
                        continue;
                    received = true;
                    Call(component, method, new[] { value });
                }
            }
            if (!received && requireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        internal static void Destroy(Object obj, bool now)
        {
            if ((object)obj == null || obj.m_Destroyed)
                return;
            if (now)
                DestroyNow(obj);
            else if (!s_PendingDestroy.Contains(obj))
                s_PendingDestroy.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed)
                return;
            var go = obj as GameObject;
            var component = obj as Component;
            if (go != null)
            {
                DestroyTree(go);
                if (go.transform.m_Parent != null)
                    go.transform.m_Parent.m_Children.Remove(go.transform);
            }
            else if (component is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed.");
            }
            else if (component != null)
            {
                DestroyComponent(component);
                component.m_GameObject.m_Components.RemoveAll(c => ReferenceEquals(c, component));
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        static void DestroyTree(GameObject go)
        {
            foreach (var component in go.m_Components.ToArray())
            {
                if (!(component is Transform))
                    DestroyComponent(component);
            }
            foreach (var child in go.transform.m_Children.ToArray())
                DestroyTree(child.m_GameObject);
            s_Objects.Remove(go);
            go.transform.m_Destroyed = true;
            go.m_Destroyed = true;
        }

        static void DestroyComponent(Component component)
        {
            if (component.m_Destroyed)
                return;
            if (component.m_Running)
            {
                component.m_Running = false;
                Send(component, "OnDisable");
            }
            StopCoroutines(component as MonoBehaviour);
            s_Invokes.RemoveAll(i => ReferenceEquals(i.owner, component));
            if (component.m_Awoken)
                Send(component, "OnDestroy");
            s_Live.Remove(component);
            component.m_Destroyed = true;
        }

        /// <summary>
        /// Instantiate: copies the object with its components and children. Serialized fields
        /// (public or [SerializeField]) are copied, references into the copied hierarchy pointing at
        /// the copies; then the copy is awoken where it lands.
        /// </summary>
        internal static Object Clone(Object original, Transform parent, bool worldPositionStays, bool place, Vector3 position, Quaternion rotation)
        {
            if ((object)original == null || original.m_Destroyed)
                throw new ArgumentException("The Object you want to instantiate is null.");
            var source = original as GameObject ?? (original is Component ? ((Component)original).m_GameObject : null);
            if (source == null)
            {
                var copy = original.CopyShallow();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            var root = CloneTree(source, map, false);
            root.name = source.name + "(Clone)";
            var transform = root.transform;
            if (place)
            {
                transform.position = position;
                transform.rotation = rotation;
            }
            else if (parent == null || worldPositionStays)
            {
                transform.position = source.transform.position;
                transform.rotation = source.transform.rotation;
            }
            if (parent != null)
                transform.SetParent(parent, worldPositionStays);
            else
                Sync(root);
            return map[original];
        }

        /// <summary>A prefab held inside another prefab: a copy that stays an asset, under the parent.</summary>
        internal static GameObject ClonePart(GameObject prefab, GameObject parent)
        {
            var part = CloneTree(prefab, new Dictionary<Object, Object>(), true);
            part.transform.m_Parent = parent.transform;
            parent.transform.m_Children.Add(part.transform);
            return part;
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, bool asset)
        {
            var root = CloneObjects(source, map, asset);
            foreach (var pair in map)
            {
                if (pair.Key is Component)
                {
                    foreach (var field in SerializedFields(pair.Key.GetType()))
                        field.SetValue(pair.Value, CopyValue(field.GetValue(pair.Key), map));
                }
            }
            return root;
        }

        static GameObject CloneObjects(GameObject source, Dictionary<Object, Object> map, bool asset)
        {
            var go = new GameObject(source.name, source.m_Placeholder, asset);
            go.m_Described = source.m_Described;
            go.m_ActiveSelf = source.m_ActiveSelf;
            go.tag = source.tag;
            go.transform.m_Made.UnionWith(source.transform.m_Made);
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var component in source.m_Components)
            {
                if (component is Transform)
                    continue;
                var copy = (Component)Activator.CreateInstance(component.GetType(), true);
                copy.m_GameObject = go;
                go.m_Components.Add(copy);
                map[component] = copy;
            }
            foreach (var child in source.transform.m_Children)
            {
                var childCopy = CloneObjects(child.m_GameObject, map, asset).transform;
                childCopy.m_Parent = go.transform;
                go.transform.m_Children.Add(childCopy);
            }
            return go;
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            Object mapped;
            if (value is Object && map.TryGetValue((Object)value, out mapped))
                return mapped;
            var unityEvent = value as Events.UnityEventBase;
            if (unityEvent != null)
            {
                // Calls set up in the prefab are kept, pointed at the copies; runtime listeners are not.
                var copy = (Events.UnityEventBase)Activator.CreateInstance(value.GetType());
                foreach (var call in unityEvent.m_PersistentCalls)
                    copy.m_PersistentCalls.Add(new KeyValuePair<Object, MethodInfo>((Object)CopyValue(call.Key, map), call.Value));
                return copy;
            }
            var array = value as Array;
            if (array != null)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (var i = 0; i < array.Length; i++)
                    copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            if (IsList(value == null ? null : value.GetType()))
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in (IList)value)
                    copy.Add(CopyValue(item, map));
                return copy;
            }
            // Any other reference is handed over as it is. A [Serializable] class instance, or a
            // field such as a Dictionary, therefore ends up shared by the original and the copy,
            // whereas Unity's Instantiate gives the copy its own deep copy of serializable class
            // fields.
            return value;
        }

        static bool IsList(Type type)
        {
            return type != null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
        }

        /// <summary>The fields Unity serializes: public or [SerializeField], not static, readonly or [NonSerialized].</summary>
        internal static FieldInfo[] SerializedFields(Type type)
        {
            FieldInfo[] fields;
            if (s_Fields.TryGetValue(type, out fields))
                return fields;
            var found = new List<FieldInfo>();
            for (var t = type; t != null; t = t.BaseType)
            {
                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Field types Unity cannot serialize, such as Dictionary or interface types,
                    // pass this filter, so Clone copies their values across. Unity's Instantiate
                    // leaves such fields of the copy as its constructor and initializers made
                    // them.
                    if ((field.IsPublic || field.IsDefined(typeof(SerializeField), false)) && !field.IsInitOnly
                        && !field.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(field.FieldType))
                        found.Add(field);
                }
            }
            fields = found.ToArray();
            s_Fields[type] = fields;
            return fields;
        }

        /// <summary>Fills the serialized fields of a component on a placeholder, as a scene or prefab would have.</summary>
        internal static void FillFields(Component component)
        {
            foreach (var field in SerializedFields(component.GetType()))
                FillField(component, field, -1, false);
        }

        /// <summary>
        /// GameObject and engine component fields (and those named as children) get blank children
        /// of the owner named after the field, Sprite fields a blank sprite; arrays and lists get the given length (else empty),
        /// strings "" and [Serializable] classes a new instance, as Unity's deserializer leaves them.
        /// </summary>
        internal static void FillField(Component component, FieldInfo field, int length, bool child)
        {
            var type = field.FieldType;
            var value = field.GetValue(component);
            var owner = component.m_GameObject;
            if (type.IsArray || IsList(type))
            {
                if (value != null && length < 0)
                    return;
                var elementType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                var count = Math.Max(length, 0);
                var items = Array.CreateInstance(elementType, count);
                if (child || IsEngineType(elementType))
                {
                    for (var i = 0; i < count; i++)
                        items.SetValue(Blank(elementType, owner, field.Name + i), i);
                }
                field.SetValue(component, type.IsArray ? items : Activator.CreateInstance(type, items));
            }
            else if (value != null)
            {
                return;
            }
            else if (child || IsEngineType(type))
            {
                field.SetValue(component, Blank(type, owner, field.Name));
            }
            else if (type == typeof(string))
            {
                field.SetValue(component, "");
            }
            else if (type.IsClass && !type.IsAbstract && type.IsDefined(typeof(SerializableAttribute), false)
                && !typeof(Object).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
            {
                field.SetValue(component, Activator.CreateInstance(type));
            }
        }

        static bool IsEngineType(Type type)
        {
            return type == typeof(GameObject) || type == typeof(Sprite)
                || (typeof(Component).IsAssignableFrom(type) && type.Assembly == typeof(Component).Assembly);
        }

        static object Blank(Type type, GameObject owner, string name)
        {
            if (type == typeof(Sprite))
                return new Sprite { name = name };
            var child = owner.transform.Find(name).m_GameObject;
            return type == typeof(GameObject) ? (object)child : child.GetComponent(type);
        }
    }
}
