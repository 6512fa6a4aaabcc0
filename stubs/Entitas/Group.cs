// Stand-in for Entitas (the ECS framework the game runs on): groups of the entities that a matcher
// picks, kept current as components are added, replaced and removed, and the collectors that
// record their changes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Entitas
{
    /// <summary>
    /// Lacks AddedOrRemoved, which Entitas has, so a trigger cannot ask for both events at once.
    /// </summary>
    public enum GroupEvent
    {
        Added,
        Removed
    }

    public interface IGroup
    {
        int count { get; }
    }

    public interface IGroup<TEntity> : IGroup where TEntity : class, IEntity
    {
        event Action<IGroup<TEntity>, TEntity, int, IComponent> OnEntityAdded;
        event Action<IGroup<TEntity>, TEntity, int, IComponent> OnEntityRemoved;
        IMatcher<TEntity> matcher { get; }
        TEntity[] GetEntities();
        List<TEntity> GetEntities(List<TEntity> buffer);
        TEntity GetSingleEntity();
        HashSet<TEntity>.Enumerator GetEnumerator();
    }

    public class Group<TEntity> : IGroup<TEntity> where TEntity : class, IEntity
    {
        public event Action<IGroup<TEntity>, TEntity, int, IComponent> OnEntityAdded;
        public event Action<IGroup<TEntity>, TEntity, int, IComponent> OnEntityRemoved;

        readonly IMatcher<TEntity> _matcher;
        readonly HashSet<TEntity> _entities = new HashSet<TEntity>();
        TEntity[] _entitiesCache;

        public Group(IMatcher<TEntity> matcher)
        {
            _matcher = matcher;
        }

        public IMatcher<TEntity> matcher { get { return _matcher; } }
        public int count { get { return _entities.Count; } }

        internal void HandleEntitySilently(TEntity entity)
        {
            if (_matcher.Matches(entity))
            {
                if (_entities.Add(entity))
                {
                    _entitiesCache = null;
                    entity.Retain(this);
                }
            }
            else
            {
                RemoveEntitySilently(entity);
            }
        }

        internal void HandleEntity(TEntity entity, int index, IComponent component)
        {
            if (_matcher.Matches(entity))
            {
                if (_entities.Add(entity))
                {
                    _entitiesCache = null;
                    entity.Retain(this);
                    if (OnEntityAdded != null)
                    {
                        OnEntityAdded(this, entity, index, component);
                    }
                }
            }
            else if (_entities.Remove(entity))
            {
                _entitiesCache = null;
                if (OnEntityRemoved != null)
                {
                    OnEntityRemoved(this, entity, index, component);
                }
                entity.Release(this);
            }
        }

        /// <summary>
        /// Entitas also raises an OnEntityUpdated event after the added event; this stub has no
        /// such event.
        /// </summary>
        internal void UpdateEntity(TEntity entity, int index, IComponent previousComponent, IComponent newComponent)
        {
            if (_entities.Contains(entity))
            {
                if (OnEntityRemoved != null)
                {
                    OnEntityRemoved(this, entity, index, previousComponent);
                }
                if (OnEntityAdded != null)
                {
                    OnEntityAdded(this, entity, index, newComponent);
                }
            }
        }

        void RemoveEntitySilently(TEntity entity)
        {
            if (_entities.Remove(entity))
            {
                _entitiesCache = null;
                entity.Release(this);
            }
        }

        public TEntity[] GetEntities()
        {
            if (_entitiesCache == null)
            {
                _entitiesCache = _entities.ToArray();
            }
            return _entitiesCache;
        }

        public List<TEntity> GetEntities(List<TEntity> buffer)
        {
            buffer.Clear();
            buffer.AddRange(_entities);
            return buffer;
        }

        public TEntity GetSingleEntity()
        {
            if (_entities.Count == 0)
            {
                return null;
            }
            if (_entities.Count > 1)
            {
                throw new EntitasException("Cannot get the single entity from " + this + "!\nGroup contains " + _entities.Count + " entities:",
                    string.Join("\n", _entities.Select(e => e.ToString())));
            }
            return _entities.First();
        }

        public HashSet<TEntity>.Enumerator GetEnumerator()
        {
            return _entities.GetEnumerator();
        }

        public override string ToString()
        {
            return "Group(" + _matcher + ")";
        }
    }

    public struct TriggerOnEvent<TEntity> where TEntity : class, IEntity
    {
        public readonly IMatcher<TEntity> matcher;
        public readonly GroupEvent groupEvent;

        public TriggerOnEvent(IMatcher<TEntity> matcher, GroupEvent groupEvent)
        {
            this.matcher = matcher;
            this.groupEvent = groupEvent;
        }
    }

    public static class TriggerOnEventMatcherExtension
    {
        public static TriggerOnEvent<TEntity> Added<TEntity>(this IMatcher<TEntity> matcher) where TEntity : class, IEntity
        {
            return new TriggerOnEvent<TEntity>(matcher, GroupEvent.Added);
        }

        public static TriggerOnEvent<TEntity> Removed<TEntity>(this IMatcher<TEntity> matcher) where TEntity : class, IEntity
        {
            return new TriggerOnEvent<TEntity>(matcher, GroupEvent.Removed);
        }
    }

    public interface ICollector<TEntity> where TEntity : class, IEntity
    {
        int count { get; }
        HashSet<TEntity> collectedEntities { get; }
        void ClearCollectedEntities();
    }

    /// <summary>Records the entities that its groups gained or lost since it was last cleared.</summary>
    public class Collector<TEntity> : ICollector<TEntity> where TEntity : class, IEntity
    {
        readonly HashSet<TEntity> _collectedEntities = new HashSet<TEntity>();

        /// <summary>
        /// The two arrays are not checked for equal length, as they are in Entitas, so a shorter
        /// groupEvents throws IndexOutOfRangeException; there is also no Activate or Deactivate, so
        /// the handlers stay subscribed for the life of the groups.
        /// </summary>
        public Collector(IGroup<TEntity>[] groups, GroupEvent[] groupEvents)
        {
            for (int i = 0; i < groups.Length; i++)
            {
                // Every value other than Added subscribes to removals only, which with this enum
                // means Removed.
                if (groupEvents[i] == GroupEvent.Added)
                {
                    groups[i].OnEntityAdded += AddEntity;
                }
                else
                {
                    groups[i].OnEntityRemoved += AddEntity;
                }
            }
        }

        public int count { get { return _collectedEntities.Count; } }
        public HashSet<TEntity> collectedEntities { get { return _collectedEntities; } }

        void AddEntity(IGroup<TEntity> group, TEntity entity, int index, IComponent component)
        {
            if (_collectedEntities.Add(entity))
            {
                entity.Retain(this);
            }
        }

        public void ClearCollectedEntities()
        {
            foreach (var entity in _collectedEntities)
            {
                entity.Release(this);
            }
            _collectedEntities.Clear();
        }
    }

    public static class CollectorContextExtension
    {
        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, IMatcher<TEntity> matcher) where TEntity : class, IEntity
        {
            return context.CreateCollector(matcher.Added());
        }

        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, params TriggerOnEvent<TEntity>[] triggers) where TEntity : class, IEntity
        {
            var groups = new IGroup<TEntity>[triggers.Length];
            var groupEvents = new GroupEvent[triggers.Length];
            for (int i = 0; i < triggers.Length; i++)
            {
                groups[i] = context.GetGroup(triggers[i].matcher);
                groupEvents[i] = triggers[i].groupEvent;
            }
            return new Collector<TEntity>(groups, groupEvents);
        }
    }
}
