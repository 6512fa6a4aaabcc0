/*
 * Keeps named object pools in one persistent singleton component. GetPrefabFromCachePool picks a
 * pool by the template's name, creating the pool on a first request and filling an empty pool from
 * the template. InitBattleAnims must run before the battle getters: it loads four effect templates
 * and pre-fills each pool with four inactive copies. Getters hand out active objects, and the
 * Recycl methods deactivate and return them to the pool whose key equals the object's name. That
 * name match is why pooled copies are renamed to the pool name.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;

namespace Sources.Mono.Utils
{
    [DisallowMultipleComponent]
    [AddComponentMenu("")]
    public class ObjectPoolManager : MonoBehaviour
    {
        private static ObjectPoolManager mInstance;

        public static ObjectPoolManager Instance
        {
            get
            {
                // Creates the singleton on first access, on a new GameObject that already carries
                // this component.
                if (mInstance == null)
                {
                    GameObject singleton = new GameObject(
                        "ObjectPoolManager", new Type[] { typeof(ObjectPoolManager) })
                    {
                        // Moved far out of view, because pooled inactive objects are parented
                        // under this transform.
                        transform = { localPosition = new Vector3(9999999, 9999999, 9999999) }
                    };
                    mInstance = singleton.GetComponent<ObjectPoolManager>();
                    if (Application.isPlaying)
                    {
                        // Kept across scene loads in play mode, so pools survive scene changes.
                        DontDestroyOnLoad(mInstance.gameObject);
                    }
                    else
                    {
                        Debug.LogWarning("[ObjectPoolManager] You'd better ignore ObjectPoolManager in Editor mode");
                    }
                }

                return mInstance;
            }
        }

        /// <summary>
        /// Maps a pool name, which is also the name of every object in it, to its pool.
        /// </summary>
        public Dictionary<string, Pool> PoolDic = new Dictionary<string, Pool>();

        /// <summary>
        /// Empties the named pool but leaves its entry in the dictionary; an unknown name does
        /// nothing.
        /// </summary>
        public void UnLoadPool(string name)
        {
            Pool pool = null;
            if (PoolDic.TryGetValue(name, out pool))
            {
                pool.CleanAll();
            }
        }

        public void CleanPool()
        {
            foreach (var kvp in PoolDic)
            {
                kvp.Value.CleanAll();
            }

            // After every pool is emptied, the dictionary is swapped for a fresh one, so later
            // requests create new pools.
            PoolDic = null;
            PoolDic = new Dictionary<string, Pool>();
        }

        public void ResetPool()
        {
            foreach (var kvp in PoolDic)
            {
                kvp.Value.ResetPool();
            }
        }
        
        /// <summary>
        /// Returns an object from the pool named after o, creating the pool or refilling it from o
        /// when needed. If o is null, it logs an error and returns null, and the getters below then
        /// throw on SetActive.
        /// </summary>
        public GameObject GetPrefabFromCachePool(GameObject o, PoolType type)
        {
            Pool pool = null;
            GameObject tempObj = null;
            if (o != null)
            {
                string name = o.name;
                if (PoolDic.TryGetValue(name, out pool))
                {
                    tempObj = pool.Spawn();

                    // A null from Spawn is taken as an empty pool: one more object is made from
                    // the template and spawned.
                    if (tempObj == null)
                    {
                        pool.CreatePrefab(o);
                        tempObj = pool.Spawn();
                    }
                }
                else
                {
                    pool = new Pool();
                    pool.PoolName = name;
                    pool.Tp = type;
                    pool.CreatePrefab(o);
                    // Instance and this are the same object whenever the singleton is in use.
                    Instance.PoolDic.Add(name, pool);
                    tempObj = pool.Spawn();
                }
            }
            else
            {
                Debug.LogError("o is null");
            }

            return tempObj;
        }

        #region BattleAnims

        private GameObject _battleSpineAnim;
        private GameObject _battleLiziAnim;
        private GameObject _guideSpineAnim;
        private GameObject _battleStarAnim;
        /// <summary>
        /// Calling this twice throws, because PoolDic.Add rejects a name that is already present.
        /// </summary>
        public void InitBattleAnims()
        {
            // _battleSpineAnim
            _battleSpineAnim = Instantiate(Resources.Load<GameObject>("Prefabs/Spine/zhandou3d_ui"));
            // The template stays inactive under the manager; Instantiate gives it a "(Clone)"
            // name, and that name becomes the pool key.
            _battleSpineAnim.SetActive(false);
            _battleSpineAnim.transform.SetParent(mInstance.transform);

            Pool spSpine = new Pool();
            spSpine.PoolName = _battleSpineAnim.name;
            spSpine.Tp = PoolType.Anim;
            
            for (int i = 0; i < 4; ++i)
            {
                GameObject go = Instantiate(_battleSpineAnim);
                // Renamed to the pool key so that a later Recycl call can find its pool through
                // obj.name.
                go.name = spSpine.PoolName;
                go.transform.SetParent(mInstance.transform);
                go.SetActive(false);
                spSpine.Despawn(go);
            }
            PoolDic.Add(_battleSpineAnim.name, spSpine);
            

            
            
            // _battleLiziAnim
            _battleLiziAnim = Instantiate(Resources.Load<GameObject>("Prefabs/Effect/tap2_zd_bz_lz_01"));
            _battleLiziAnim.SetActive(false);
            _battleLiziAnim.transform.SetParent(mInstance.transform);

            Pool spLizi = new Pool();
            spLizi.PoolName = _battleLiziAnim.name;
            spLizi.Tp = PoolType.Anim;
            
            for (int i = 0; i < 4; ++i)
            {
                GameObject go1 = Instantiate(_battleLiziAnim);
                go1.name = spLizi.PoolName;
                go1.transform.SetParent(mInstance.transform);
                go1.SetActive(false);
                spLizi.Despawn(go1);
            }
            PoolDic.Add(_battleLiziAnim.name, spLizi);
            
            
            
            // _guideSpineAnim
            _guideSpineAnim = Instantiate(Resources.Load<GameObject>("Prefabs/Spine/zhandou_xinshou_dh"));
            _guideSpineAnim.SetActive(false);
            _guideSpineAnim.transform.SetParent(mInstance.transform);
            
            Pool spGuideSpine = new Pool();
            spGuideSpine.PoolName = _guideSpineAnim.name;
            spGuideSpine.Tp = PoolType.Anim;
            
            for (int i = 0; i < 4; ++i)
            {
                GameObject go = Instantiate(_guideSpineAnim);
                go.name = spGuideSpine.PoolName;
                go.transform.SetParent(mInstance.transform);
                go.SetActive(false);
                spGuideSpine.Despawn(go);
            }
            PoolDic.Add(_guideSpineAnim.name, spGuideSpine);
            
            
            
            // _battleStarAnim
            _battleStarAnim = Instantiate(Resources.Load<GameObject>("Prefabs/Effect/anjian_xing_tx_01"));
            _battleStarAnim.SetActive(false);
            _battleStarAnim.transform.SetParent(mInstance.transform);

            Pool spStar = new Pool();
            spStar.PoolName = _battleStarAnim.name;
            spStar.Tp = PoolType.Anim;
            
            for (int i = 0; i < 4; ++i)
            {
                GameObject go1 = Instantiate(_battleStarAnim);
                go1.name = spStar.PoolName;
                go1.transform.SetParent(mInstance.transform);
                go1.SetActive(false);
                spStar.Despawn(go1);
            }
            PoolDic.Add(_battleStarAnim.name, spStar);
        }

        
        
        
        
        
        
        /// <summary>
        /// With recycl false, a fresh copy that is not pooled is returned; otherwise a pooled copy
        /// is returned that returns itself to the pool when a non-looping animation ends.
        /// </summary>
        public GameObject GetBattleSpineAnim(bool recycl = true)
        {
            if(!recycl)
            {
                var go = Instantiate(Resources.Load<GameObject>("Prefabs/Spine/zhandou3d_ui"));
                go.SetActive(true);
                return go;
            }

            var anim = GetPrefabFromCachePool(_battleSpineAnim, PoolType.Anim);
            anim.SetActive(true);
            
            // The tag marks that the Complete handler is already attached, so a reused copy does
            // not get a second one. The tag "AnimDelegate" must exist in the project, or setting
            // it throws.
            if (anim.CompareTag("Untagged"))
            {
                anim.tag = "AnimDelegate";
                Spine.AnimationState.TrackEntryDelegate complete = null;
                complete += trackEntry =>
                {
                    // Only non-looping entries send the object back; looping animations keep it
                    // active.
                    if (!trackEntry.Loop)
                    {
                        RecyclBattleSpineAnim(anim);
                    }
                };
                        
                anim.GetComponent<SkeletonGraphic>().AnimationState.Complete += complete;
            }
            
            return anim;
        }

        /// <summary>
        /// Objects whose name matches no pool are left untouched.
        /// </summary>
        public void RecyclBattleSpineAnim(GameObject obj)
        {
            Pool pool = null;
            if(PoolDic.TryGetValue(obj.name, out pool))
            {
                // Clears looping on the entry playing on track 1 before the object is deactivated
                // and returned.
                obj.GetComponent<SkeletonGraphic>().AnimationState.GetCurrent(1).Loop = false;
                obj.SetActive(false);
                pool.Despawn(obj);
            }
        }
        
        
        
        
        
        
        public GameObject GetBattleLiziAnim(bool recycl = true)
        {
            if(!recycl)
            {
                var go = Instantiate(_battleLiziAnim);
                go.SetActive(true);
                return go;
            }
            
            var anim = GetPrefabFromCachePool(_battleLiziAnim, PoolType.Anim);
            // The particle system is stopped before the object is activated.
            anim.GetComponent<ParticleSystem>().Stop();
            anim.SetActive(true);
            return anim;
        }

        public void RecyclBattleLiziAnim(GameObject obj)
        {
            Pool pool = null;
            if(PoolDic.TryGetValue(obj.name, out pool))
            {
                obj.SetActive(false);
                pool.Despawn(obj);
            }
        }
        
        
        
        
        
        
        
        
        
        public GameObject GetGuideSpineAnim()
        {

            var anim = GetPrefabFromCachePool(_guideSpineAnim, PoolType.Anim);
            anim.SetActive(true);
            
            // Only tagged; no Complete handler is added, so guide animations are not recycled by
            // themselves and are released through UnloadGuideSpineAnims.
            if (anim.CompareTag("Untagged"))
            {
                anim.tag = "AnimDelegate";
            }
            
            return anim;
        }

        /// <summary>
        /// animName must be the pool key, meaning the template's "(Clone)" name, not the resource
        /// path.
        /// </summary>
        public void UnloadGuideSpineAnims(string animName)
        {
            Pool pool;
            
            if(PoolDic.TryGetValue(animName, out pool))
            {
                pool.CleanAll();
            }
        }
        
        public GameObject GetBattleStarAnim(bool recycl = true)
        {
            if (!recycl)
            {
                var go = Instantiate(_battleStarAnim);
                go.SetActive(true);
                return go;
            }
            
            var anim = GetPrefabFromCachePool(_battleStarAnim, PoolType.Anim);
            anim.SetActive(true);
            return anim;
        }

        public void RecyclBattleStarAnim(GameObject obj)
        {
            Pool pool = null;
            if(PoolDic.TryGetValue(obj.name, out pool))
            {
                obj.SetActive(false);
                pool.Despawn(obj);
            }
        }
        #endregion
    }
}
