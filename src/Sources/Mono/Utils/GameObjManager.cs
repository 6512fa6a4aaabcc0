using System.Collections.Generic;
using UnityEngine;

namespace Sources.Mono.Utils
{
    /// <summary>
    /// Reuses the effect objects that panels spawn in bursts, such as the flying coins. Each object
    /// carries a GameObjTypeMono, so PushGameObject knows which stack it goes back to.
    /// </summary>
    public class GameObjManager
    {
        private static GameObjManager mInstance;

        public static GameObjManager Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new GameObjManager();
                }

                return mInstance;
            }
        }

        private readonly Dictionary<GameObjType, GameObject> _prefabs = new Dictionary<GameObjType, GameObject>();
        private readonly Dictionary<GameObjType, Stack<GameObject>> _idle = new Dictionary<GameObjType, Stack<GameObject>>();

        /// <summary>
        /// Idle objects are parked under this hidden root, so they outlive the panel they flew on.
        /// </summary>
        private GameObject _root;

        public void Init()
        {
            _root = new GameObject("GameObjManager");
            _root.SetActive(false);
            Object.DontDestroyOnLoad(_root);
            _prefabs[GameObjType.FlyCoin] = Resources.Load<GameObject>("Prefabs/Effect/jinbi_dh_01");
            _prefabs[GameObjType.CoinEffect] = Resources.Load<GameObject>("Prefabs/Effect/jinbi_fjb_tx_02");
            foreach (var type in _prefabs.Keys)
            {
                _idle[type] = new Stack<GameObject>();
            }
        }

        /// <summary>
        /// Returns an idle object of the type, or a new one; it stays inactive until the caller
        /// shows it.
        /// </summary>
        public GameObject PopGameObject(GameObjType type)
        {
            var idle = _idle[type];
            if (idle.Count > 0)
            {
                return idle.Pop();
            }

            var go = Object.Instantiate(_prefabs[type], _root.transform);
            go.AddComponent<GameObjTypeMono>().gameObjType = type;
            go.SetActive(false);
            return go;
        }

        public void PushGameObject(GameObject go)
        {
            go.SetActive(false);
            go.transform.SetParent(_root.transform);
            _idle[go.GetComponent<GameObjTypeMono>().gameObjType].Push(go);
        }
    }
}
