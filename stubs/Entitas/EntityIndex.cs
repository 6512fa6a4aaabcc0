// Stand-in for Entitas (the ECS framework the game runs on): entity indexes that find entities by
// the value of a component field.
using System;
using System.Collections.Generic;

namespace Entitas
{
    public interface IEntityIndex
    {
        string name { get; }
    }

    public abstract class AbstractEntityIndex<TEntity, TKey> : IEntityIndex where TEntity : class, IEntity
    {
        readonly string _name;
        readonly Func<TEntity, IComponent, TKey> _getKey;

        protected AbstractEntityIndex(string name, IGroup<TEntity> group, Func<TEntity, IComponent, TKey> getKey)
        {
            _name = name;
            _getKey = getKey;
            foreach (var entity in group.GetEntities())
            {
                AddEntity(_getKey(entity, null), entity);
            }
            group.OnEntityAdded += (g, entity, index, component) => AddEntity(_getKey(entity, component), entity);
            group.OnEntityRemoved += (g, entity, index, component) => RemoveEntity(_getKey(entity, component), entity);
        }

        public string name { get { return _name; } }

        protected abstract void AddEntity(TKey key, TEntity entity);
        protected abstract void RemoveEntity(TKey key, TEntity entity);
    }

    public class EntityIndex<TEntity, TKey> : AbstractEntityIndex<TEntity, TKey> where TEntity : class, IEntity
    {
        Dictionary<TKey, HashSet<TEntity>> _index;

        public EntityIndex(string name, IGroup<TEntity> group, Func<TEntity, IComponent, TKey> getKey)
            : base(name, group, getKey)
        {
        }

        public HashSet<TEntity> GetEntities(TKey key)
        {
            HashSet<TEntity> entities;
            if (!Index.TryGetValue(key, out entities))
            {
                entities = new HashSet<TEntity>();
                Index.Add(key, entities);
            }
            return entities;
        }

        Dictionary<TKey, HashSet<TEntity>> Index
        {
            get { return _index ?? (_index = new Dictionary<TKey, HashSet<TEntity>>()); }
        }

        protected override void AddEntity(TKey key, TEntity entity)
        {
            GetEntities(key).Add(entity);
            // Retains every time; Entitas skips the retain when a SafeAERC already lists this
            // index as an owner, so adding the same entity twice throws here but not there.
            entity.Retain(this);
        }

        protected override void RemoveEntity(TKey key, TEntity entity)
        {
            GetEntities(key).Remove(entity);
            // Releases every time, while Entitas releases only when this index is listed as an
            // owner.
            entity.Release(this);
        }
    }

    public class PrimaryEntityIndex<TEntity, TKey> : AbstractEntityIndex<TEntity, TKey> where TEntity : class, IEntity
    {
        Dictionary<TKey, TEntity> _index;

        public PrimaryEntityIndex(string name, IGroup<TEntity> group, Func<TEntity, IComponent, TKey> getKey)
            : base(name, group, getKey)
        {
        }

        Dictionary<TKey, TEntity> Index
        {
            get { return _index ?? (_index = new Dictionary<TKey, TEntity>()); }
        }

        public TEntity GetEntity(TKey key)
        {
            TEntity entity;
            Index.TryGetValue(key, out entity);
            return entity;
        }

        protected override void AddEntity(TKey key, TEntity entity)
        {
            if (Index.ContainsKey(key))
            {
                throw new EntitasException("Entity for key '" + key + "' already exists!",
                    "Only one entity for a primary key is allowed.");
            }
            Index.Add(key, entity);
            entity.Retain(this);
        }

        protected override void RemoveEntity(TKey key, TEntity entity)
        {
            Index.Remove(key);
            entity.Release(this);
        }
    }
}
