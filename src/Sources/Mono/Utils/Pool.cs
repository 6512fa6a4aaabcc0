using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Sources.Mono.Utils
{
    /// <summary>
    /// One pool of ObjectPoolManager: copies of one template, named PoolName, either idle or handed
    /// out by Spawn.
    /// </summary>
    public class Pool
    {
        public string PoolName;
        public PoolType Tp;

        private readonly Stack<GameObject> _idle = new Stack<GameObject>();
        private readonly List<GameObject> _spawned = new List<GameObject>();

        /// <summary>
        /// Adds one idle copy of the template, under the template's parent.
        /// </summary>
        public void CreatePrefab(GameObject prefab)
        {
            var go = Object.Instantiate(prefab);
            go.name = PoolName;
            go.transform.SetParent(prefab.transform.parent);
            go.SetActive(false);
            Despawn(go);
        }

        /// <summary>
        /// Null when no copy is idle.
        /// </summary>
        public GameObject Spawn()
        {
            if (_idle.Count == 0)
            {
                return null;
            }

            var go = _idle.Pop();
            _spawned.Add(go);
            return go;
        }

        public void Despawn(GameObject go)
        {
            _spawned.Remove(go);
            if (!_idle.Contains(go))
            {
                _idle.Push(go);
            }
        }

        /// <summary>
        /// Hides every handed-out copy and makes it idle again; copies destroyed along with the
        /// object they were put under are dropped.
        /// </summary>
        public void ResetPool()
        {
            foreach (var go in _spawned)
            {
                if (go != null)
                {
                    go.SetActive(false);
                    _idle.Push(go);
                }
            }
            _spawned.Clear();
        }

        /// <summary>
        /// Destroys every copy, idle or handed out.
        /// </summary>
        public void CleanAll()
        {
            foreach (var go in _idle.Concat(_spawned))
            {
                if (go != null)
                {
                    Object.Destroy(go);
                }
            }
            _idle.Clear();
            _spawned.Clear();
        }
    }
}
