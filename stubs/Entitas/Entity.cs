// Stand-in for Entitas (the ECS framework the game runs on): entities, components, component pools
// and reference counting. Written from the game's calls; only what the game uses.
using System;
using System.Collections.Generic;

namespace Entitas
{
    public interface IComponent
    {
    }

    public interface IEntity
    {
        int creationIndex { get; }
        bool isEnabled { get; }
        void Retain(object owner);
        void Release(object owner);
        void Destroy();
    }

    public class EntitasException : Exception
    {
        public EntitasException(string message, string hint)
            : base(hint != null ? message + "\n" + hint : message)
        {
        }
    }

    public interface IAERC
    {
        int retainCount { get; }
        void Retain(object owner);
        void Release(object owner);
    }

    /// <summary>Counts the owners of an entity; the same owner retaining twice throws.</summary>
    public sealed class SafeAERC : IAERC
    {
        readonly IEntity _entity;
        readonly HashSet<object> _owners = new HashSet<object>();

        public SafeAERC(IEntity entity)
        {
            _entity = entity;
        }

        public int retainCount { get { return _owners.Count; } }

        public void Retain(object owner)
        {
            if (!_owners.Add(owner))
            {
                throw new EntitasException("'" + owner + "' cannot retain " + _entity + "!",
                    "The entity is already retained by this object.");
            }
        }

        public void Release(object owner)
        {
            if (!_owners.Remove(owner))
            {
                throw new EntitasException("'" + owner + "' cannot release " + _entity + "!",
                    "The entity is not retained by this object.");
            }
        }
    }

    public class Entity : IEntity
    {
        /// <summary>
        /// Each hook holds at most one handler and is assigned by Context, while Entitas entities
        /// expose events that any number of listeners can subscribe to.
        /// </summary>
        internal Action<Entity, int, IComponent> OnComponentAdded;
        internal Action<Entity, int, IComponent> OnComponentRemoved;
        internal Action<Entity, int, IComponent, IComponent> OnComponentReplaced;
        internal Action<Entity> OnEntityReleased;
        internal Action<Entity> OnDestroyEntity;

        int _creationIndex;
        bool _isEnabled;
        IComponent[] _components;
        Stack<IComponent>[] _componentPools;
        ContextInfo _contextInfo;
        IAERC _aerc;

        public int creationIndex { get { return _creationIndex; } }
        public bool isEnabled { get { return _isEnabled; } }
        public int retainCount { get { return _aerc.retainCount; } }

        internal void Initialize(int creationIndex, int totalComponents, Stack<IComponent>[] componentPools, ContextInfo contextInfo, IAERC aerc)
        {
            Reactivate(creationIndex);
            _components = new IComponent[totalComponents];
            _componentPools = componentPools;
            _contextInfo = contextInfo;
            _aerc = aerc;
        }

        internal void Reactivate(int creationIndex)
        {
            _creationIndex = creationIndex;
            _isEnabled = true;
        }

        public void AddComponent(int index, IComponent component)
        {
            if (!_isEnabled)
            {
                throw new EntitasException("Cannot add component '" + _contextInfo.componentNames[index] + "' to " + this + "!",
                    "The entity was already destroyed.");
            }
            if (HasComponent(index))
            {
                throw new EntitasException("Cannot add component '" + _contextInfo.componentNames[index] + "' to " + this + "!",
                    "You should check if an entity already has the component before adding it or use entity.ReplaceComponent().");
            }
            _components[index] = component;
            if (OnComponentAdded != null)
            {
                OnComponentAdded(this, index, component);
            }
        }

        public void RemoveComponent(int index)
        {
            if (!_isEnabled)
            {
                throw new EntitasException("Cannot remove component '" + _contextInfo.componentNames[index] + "' from " + this + "!",
                    "The entity was already destroyed.");
            }
            if (!HasComponent(index))
            {
                throw new EntitasException("Cannot remove component '" + _contextInfo.componentNames[index] + "' from " + this + "!",
                    "You should check if an entity has the component before removing it.");
            }
            ReplaceComponentInternal(index, null);
        }

        public void ReplaceComponent(int index, IComponent component)
        {
            if (!_isEnabled)
            {
                throw new EntitasException("Cannot replace component '" + _contextInfo.componentNames[index] + "' on " + this + "!",
                    "The entity was already destroyed.");
            }
            if (HasComponent(index))
            {
                ReplaceComponentInternal(index, component);
            }
            else if (component != null)
            {
                AddComponent(index, component);
            }
        }

        void ReplaceComponentInternal(int index, IComponent replacement)
        {
            var previousComponent = _components[index];
            if (replacement != previousComponent)
            {
                _components[index] = replacement;
                if (replacement != null)
                {
                    if (OnComponentReplaced != null)
                    {
                        OnComponentReplaced(this, index, previousComponent, replacement);
                    }
                }
                else if (OnComponentRemoved != null)
                {
                    OnComponentRemoved(this, index, previousComponent);
                }
                GetComponentPool(index).Push(previousComponent);
            }
            else if (OnComponentReplaced != null)
            {
                OnComponentReplaced(this, index, previousComponent, replacement);
            }
        }

        public IComponent GetComponent(int index)
        {
            if (!HasComponent(index))
            {
                throw new EntitasException("Cannot get component '" + _contextInfo.componentNames[index] + "' from " + this + "!",
                    "You should check if an entity has the component before getting it.");
            }
            return _components[index];
        }

        public bool HasComponent(int index)
        {
            return _components[index] != null;
        }

        public bool HasComponents(int[] indices)
        {
            foreach (var index in indices)
            {
                if (_components[index] == null)
                {
                    return false;
                }
            }
            return true;
        }

        public bool HasAnyComponent(int[] indices)
        {
            foreach (var index in indices)
            {
                if (_components[index] != null)
                {
                    return true;
                }
            }
            return false;
        }

        public void RemoveAllComponents()
        {
            for (int i = 0; i < _components.Length; i++)
            {
                if (_components[i] != null)
                {
                    ReplaceComponentInternal(i, null);
                }
            }
        }

        public Stack<IComponent> GetComponentPool(int index)
        {
            var componentPool = _componentPools[index];
            if (componentPool == null)
            {
                componentPool = new Stack<IComponent>();
                _componentPools[index] = componentPool;
            }
            return componentPool;
        }

        public IComponent CreateComponent(int index, Type type)
        {
            var componentPool = GetComponentPool(index);
            return componentPool.Count > 0
                ? componentPool.Pop()
                : (IComponent)Activator.CreateInstance(type);
        }

        public void Retain(object owner)
        {
            _aerc.Retain(owner);
        }

        public void Release(object owner)
        {
            _aerc.Release(owner);
            if (_aerc.retainCount == 0 && OnEntityReleased != null)
            {
                OnEntityReleased(this);
            }
        }

        public void Destroy()
        {
            if (!_isEnabled)
            {
                throw new EntitasException("Cannot destroy " + this + "!", "The entity was already destroyed.");
            }
            if (OnDestroyEntity != null)
            {
                OnDestroyEntity(this);
            }
        }

        internal void InternalDestroy()
        {
            _isEnabled = false;
            RemoveAllComponents();
            OnComponentAdded = null;
            OnComponentReplaced = null;
            OnComponentRemoved = null;
            OnDestroyEntity = null;
        }

        public override string ToString()
        {
            var names = new List<string>();
            for (int i = 0; i < _components.Length; i++)
            {
                if (_components[i] != null)
                {
                    names.Add(_contextInfo.componentNames[i]);
                }
            }
            return "Entity_" + _creationIndex + "(" + string.Join(", ", names) + ")";
        }
    }

    public static class CollectionExtension
    {
        public static TEntity SingleEntity<TEntity>(this ICollection<TEntity> collection)
        {
            if (collection.Count != 1)
            {
                throw new EntitasException("Expected exactly one entity in collection but found " + collection.Count + "!",
                    "Use collection.SingleEntity() only when you are sure that there is exactly one entity.");
            }
            foreach (var entity in collection)
            {
                return entity;
            }
            return default(TEntity);
        }
    }
}
