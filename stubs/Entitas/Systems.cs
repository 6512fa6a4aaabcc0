// Stand-in for Entitas (the ECS framework the game runs on): systems, reactive systems and the
// Systems list that runs them in order.
using System.Collections.Generic;

namespace Entitas
{
    public interface ISystem
    {
    }

    public interface IInitializeSystem : ISystem
    {
        void Initialize();
    }

    public interface IExecuteSystem : ISystem
    {
        void Execute();
    }

    public interface ICleanupSystem : ISystem
    {
        void Cleanup();
    }

    public interface ITearDownSystem : ISystem
    {
        void TearDown();
    }

    /// <summary>
    /// Runs Execute(List) once a frame on the entities its trigger collected since the last run
    /// and that pass Filter.
    /// </summary>
    public abstract class ReactiveSystem<TEntity> : IExecuteSystem where TEntity : class, IEntity
    {
        /// <summary>
        /// The collector runs for the system's whole life. Unlike Entitas, this stub has no
        /// Activate, Deactivate or Clear to stop collecting or to drop entities already collected.
        /// </summary>
        readonly ICollector<TEntity> _collector;
        readonly List<TEntity> _buffer = new List<TEntity>();

        protected ReactiveSystem(IContext<TEntity> context)
        {
            _collector = GetTrigger(context);
        }

        protected abstract ICollector<TEntity> GetTrigger(IContext<TEntity> context);

        protected abstract bool Filter(TEntity entity);

        protected abstract void Execute(List<TEntity> entities);

        public void Execute()
        {
            if (_collector.count == 0)
            {
                return;
            }
            foreach (var e in _collector.collectedEntities)
            {
                if (Filter(e))
                {
                    e.Retain(this);
                    _buffer.Add(e);
                }
            }
            _collector.ClearCollectedEntities();
            if (_buffer.Count != 0)
            {
                try
                {
                    Execute(_buffer);
                }
                finally
                {
                    foreach (var e in _buffer)
                    {
                        e.Release(this);
                    }
                    _buffer.Clear();
                }
            }
        }
    }

    /// <summary>
    /// Entitas's Systems also offers ActivateReactiveSystems, DeactivateReactiveSystems and
    /// ClearReactiveSystems. This stub has none of them, in line with its ReactiveSystem.
    /// </summary>
    public class Systems : IInitializeSystem, IExecuteSystem, ICleanupSystem, ITearDownSystem
    {
        readonly List<IInitializeSystem> _initializeSystems = new List<IInitializeSystem>();
        readonly List<IExecuteSystem> _executeSystems = new List<IExecuteSystem>();
        readonly List<ICleanupSystem> _cleanupSystems = new List<ICleanupSystem>();
        readonly List<ITearDownSystem> _tearDownSystems = new List<ITearDownSystem>();

        public virtual Systems Add(ISystem system)
        {
            var initializeSystem = system as IInitializeSystem;
            if (initializeSystem != null)
            {
                _initializeSystems.Add(initializeSystem);
            }
            var executeSystem = system as IExecuteSystem;
            if (executeSystem != null)
            {
                _executeSystems.Add(executeSystem);
            }
            var cleanupSystem = system as ICleanupSystem;
            if (cleanupSystem != null)
            {
                _cleanupSystems.Add(cleanupSystem);
            }
            var tearDownSystem = system as ITearDownSystem;
            if (tearDownSystem != null)
            {
                _tearDownSystems.Add(tearDownSystem);
            }
            return this;
        }

        public virtual void Initialize()
        {
            foreach (var system in _initializeSystems)
            {
                system.Initialize();
            }
        }

        public virtual void Execute()
        {
            foreach (var system in _executeSystems)
            {
                system.Execute();
            }
        }

        public virtual void Cleanup()
        {
            foreach (var system in _cleanupSystems)
            {
                system.Cleanup();
            }
        }

        public virtual void TearDown()
        {
            foreach (var system in _tearDownSystems)
            {
                system.TearDown();
            }
        }
    }
}
