// Stand-in for UnityEngine.GameObject: components, active state, tags and Find. Every object's
// transform is a RectTransform here, so GetComponent<RectTransform>() always finds one.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> m_Components = new List<Component>();
        [NonSerialized] internal bool m_ActiveSelf = true;
        // Stands for a scene or prefab part nobody wrote: GetComponent adds missing components,
        // transform.Find adds missing children, engine-typed fields of its components are filled.
        [NonSerialized] internal bool m_Placeholder;
        // Part of a loaded prefab: no lifecycle, not found by Find.
        [NonSerialized] internal bool m_Asset;
        // The root of a described prefab or scene object: it holds just the components its
        // description names, so GetComponent adds none.
        [NonSerialized] internal bool m_Described;
        [NonSerialized] readonly Transform m_Transform;
        [NonSerialized] string m_Tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false, false)
        {
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (var type in components)
                AddComponent(type, true);
        }

        internal GameObject(string name, bool placeholder, bool asset)
        {
            this.name = name;
            m_Placeholder = placeholder;
            m_Asset = asset;
            m_Transform = new RectTransform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (!asset)
                Engine.s_Objects.Add(this);
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get { return m_ActiveSelf && (m_Transform.m_Parent == null || m_Transform.m_Parent.m_GameObject.activeInHierarchy); }
        }

        public string tag
        {
            get { return m_Tag; }
            // Any string is accepted here, and CompareTag just compares the text. Unity throws a
            // UnityException when the tag is not defined in the Tag Manager.
            set { m_Tag = value; }
        }

        public bool CompareTag(string tag)
        {
            return m_Tag == tag;
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
                return;
            m_ActiveSelf = value;
            Engine.Sync(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T), true);
        }

        internal Component AddComponent(Type componentType, bool fillFields)
        {
            var component = (Component)Activator.CreateInstance(componentType, true);
            component.m_GameObject = this;
            m_Components.Add(component);
            if (m_Placeholder && fillFields)
                Engine.FillFields(component);
            Engine.Sync(component, !m_Asset && activeInHierarchy);
            return component;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        internal Component GetComponent(Type type)
        {
            foreach (var component in m_Components)
            {
                if (type.IsInstanceOfType(component))
                    return component;
            }
            if (m_Placeholder && !m_Described && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
                return AddComponent(type, true);
            return null;
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (var component in m_Components)
            {
                if (component is T)
                    found.Add((T)(object)component);
            }
            return found.ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            CollectInChildren(found, includeInactive);
            return found.ToArray();
        }

        void CollectInChildren<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
                return;
            found.AddRange(GetComponents<T>());
            foreach (var child in m_Transform.m_Children)
                child.m_GameObject.CollectInChildren(found, includeInactive);
        }

        public void SendMessage(string methodName, object value)
        {
            Engine.SendMessage(this, methodName, value, false, false, true);
        }

        /// <summary>
        /// Finds an active object by name, or by path ("Canvas/Panel/Button", first part matched by
        /// name). A scene object that no code created is made as a blank placeholder and kept.
        /// </summary>
        public static GameObject Find(string name)
        {
            var parts = name.Trim('/').Split(new[] { '/' }, 2);
            GameObject root = null;
            bool seenInactive = false;
            foreach (var go in Engine.s_Objects)
            {
                if (go.name == parts[0] && !go.m_Destroyed)
                {
                    if (go.activeInHierarchy)
                    {
                        root = go;
                        break;
                    }
                    seenInactive = true;
                }
            }
            if (root == null)
            {
                if (seenInactive)
                    return null;
                // A name that no object has yields a new placeholder, where Unity's
                // GameObject.Find returns null. Only a name whose every match is inactive gives
                // null here.
                root = Engine.SceneObject(parts[0]);
            }
            var found = parts.Length > 1 ? root.transform.Find(parts[1]) : root.transform;
            return found != null && found.m_GameObject.activeInHierarchy ? found.m_GameObject : null;
        }
    }
}
