// Stand-in for Entitas (the ECS framework the game runs on): contexts that create, reuse and
// destroy entities and keep their groups and entity indexes current.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Entitas
{
    public delegate void ContextEntityChanged(IContext context, IEntity entity);

    public class ContextInfo
    {
        public readonly string name;
        public readonly string[] componentNames;
        public readonly Type[] componentTypes;

        public ContextInfo(string name, string[] componentNames, Type[] componentTypes)
        {
            this.name = name;
            this.componentNames = componentNames;
            this.componentTypes = componentTypes;
        }
    }

    public interface IContext
    {
        event ContextEntityChanged OnEntityCreated;
        ContextInfo contextInfo { get; }
        void AddEntityIndex(IEntityIndex entityIndex);
        IEntityIndex GetEntityIndex(string name);
    }

    public interface IContext<TEntity> : IContext where TEntity : class, IEntity
    {
        TEntity CreateEntity();
        TEntity[] GetEntities();
        IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher);
    }

    public class Context<TEntity> : IContext<TEntity> where TEntity : class, IEntity
    {
        public event ContextEntityChanged OnEntityCreated;

        readonly int _totalComponents;
        readonly Stack<IComponent>[] _componentPools;
        readonly ContextInfo _contextInfo;
        readonly Func<IEntity, IAERC> _aercFactory;
        readonly Func<TEntity> _entityFactory;
        readonly HashSet<TEntity> _entities = new HashSet<TEntity>();
        readonly Stack<TEntity> _reusableEntities = new Stack<TEntity>();
        readonly Dictionary<IMatcher<TEntity>, IGroup<TEntity>> _groups = new Dictionary<IMatcher<TEntity>, IGroup<TEntity>>();
        readonly List<Group<TEntity>>[] _groupsForIndex;
        readonly Dictionary<string, IEntityIndex> _entityIndices = new Dictionary<string, IEntityIndex>();
        int _creationIndex;
        TEntity[] _entitiesCache;

        public Context(int totalComponents, int startCreationIndex, ContextInfo contextInfo, Func<IEntity, IAERC> aercFactory, Func<TEntity> entityFactory)
        {
            if (contextInfo.componentNames.Length != totalComponents)
            {
                throw new EntitasException("Invalid ContextInfo for '" + contextInfo.name + "'!\nExpected " + totalComponents + " componentName(s) but got " + contextInfo.componentNames.Length + ".",
                    "The number of component names must match the number of components.");
            }
            _totalComponents = totalComponents;
            _creationIndex = startCreationIndex;
            _contextInfo = contextInfo;
            _aercFactory = aercFactory;
            _entityFactory = entityFactory;
            _componentPools = new Stack<IComponent>[totalComponents];
            _groupsForIndex = new List<Group<TEntity>>[totalComponents];
        }

        public ContextInfo contextInfo { get { return _contextInfo; } }
        public int count { get { return _entities.Count; } }

        public TEntity CreateEntity()
        {
            TEntity entity;
            Entity e;
            if (_reusableEntities.Count > 0)
            {
                entity = _reusableEntities.Pop();
                e = (Entity)(IEntity)entity;
                e.Reactivate(_creationIndex++);
            }
            else
            {
                entity = _entityFactory();
                e = (Entity)(IEntity)entity;
                e.Initialize(_creationIndex++, _totalComponents, _componentPools, _contextInfo, _aercFactory(entity));
            }
            _entities.Add(entity);
            entity.Retain(this);
            _entitiesCache = null;
            e.OnComponentAdded = UpdateGroupsComponentAddedOrRemoved;
            e.OnComponentRemoved = UpdateGroupsComponentAddedOrRemoved;
            e.OnComponentReplaced = UpdateGroupsComponentReplaced;
            e.OnEntityReleased = OnEntityReleased;
            e.OnDestroyEntity = OnDestroyEntity;
            if (OnEntityCreated != null)
            {
                OnEntityCreated(this, entity);
            }
            return entity;
        }

        void OnDestroyEntity(Entity e)
        {
            var entity = (TEntity)(IEntity)e;
            // The Remove result goes unchecked, so destroying an entity that this context does not
            // hold passes silently, whereas Entitas throws; no OnEntityWillBeDestroyed or
            // OnEntityDestroyed event is raised around InternalDestroy either, since this stub
            // declares neither.
            _entities.Remove(entity);
            _entitiesCache = null;
            e.InternalDestroy();
            entity.Release(this);
        }

        void OnEntityReleased(Entity e)
        {
            // An entity that is still enabled when its last owner releases it is simply left alone
            // here; Entitas throws instead, because only destroyed entities may reach a retain
            // count of zero.
            if (!e.isEnabled)
            {
                e.OnEntityReleased = null;
                _reusableEntities.Push((TEntity)(IEntity)e);
            }
        }

        public bool HasEntity(TEntity entity)
        {
            return _entities.Contains(entity);
        }

        public TEntity[] GetEntities()
        {
            if (_entitiesCache == null)
            {
                _entitiesCache = _entities.ToArray();
            }
            return _entitiesCache;
        }

        public IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher)
        {
            IGroup<TEntity> group;
            if (!_groups.TryGetValue(matcher, out group))
            {
                var newGroup = new Group<TEntity>(matcher);
                foreach (var entity in GetEntities())
                {
                    newGroup.HandleEntitySilently(entity);
                }
                // Unlike Entitas, no group-created event is raised when a new group is stored.
                _groups.Add(matcher, newGroup);
                foreach (var index in matcher.indices)
                {
                    if (_groupsForIndex[index] == null)
                    {
                        _groupsForIndex[index] = new List<Group<TEntity>>();
                    }
                    _groupsForIndex[index].Add(newGroup);
                }
                group = newGroup;
            }
            return group;
        }

        void UpdateGroupsComponentAddedOrRemoved(Entity e, int index, IComponent component)
        {
            // Each group updates and fires its own added or removed event before the next group is
            // looked at; Entitas first updates every group and only then raises the events, so a
            // handler here may still see stale membership in groups later in the list.
            var groups = _groupsForIndex[index];
            if (groups != null)
            {
                var entity = (TEntity)(IEntity)e;
                // A copy, since a group handler may create new groups for this index.
                foreach (var group in groups.ToArray())
                {
                    group.HandleEntity(entity, index, component);
                }
            }
        }

        void UpdateGroupsComponentReplaced(Entity e, int index, IComponent previousComponent, IComponent newComponent)
        {
            var groups = _groupsForIndex[index];
            if (groups != null)
            {
                var entity = (TEntity)(IEntity)e;
                foreach (var group in groups.ToArray())
                {
                    group.UpdateEntity(entity, index, previousComponent, newComponent);
                }
            }
        }

        public void AddEntityIndex(IEntityIndex entityIndex)
        {
            if (_entityIndices.ContainsKey(entityIndex.name))
            {
                throw new EntitasException("Cannot add EntityIndex '" + entityIndex.name + "' to context '" + this + "'!",
                    "An EntityIndex with this name has already been added.");
            }
            _entityIndices.Add(entityIndex.name, entityIndex);
        }

        public IEntityIndex GetEntityIndex(string name)
        {
            IEntityIndex entityIndex;
            if (!_entityIndices.TryGetValue(name, out entityIndex))
            {
                throw new EntitasException("Cannot get EntityIndex '" + name + "' from context '" + this + "'!",
                    "No EntityIndex with this name has been added.");
            }
            return entityIndex;
        }

        public override string ToString()
        {
            return _contextInfo.name;
        }
    }

    public static class ContextExtension
    {
        public static TEntity[] GetEntities<TEntity>(this IContext<TEntity> context, IMatcher<TEntity> matcher) where TEntity : class, IEntity
        {
            return context.GetGroup(matcher).GetEntities();
        }
    }
}
