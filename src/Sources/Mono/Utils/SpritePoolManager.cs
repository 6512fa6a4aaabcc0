/*
 * Holds a single persistent component that caches sprites by file path for the rest of the
 * session. The first sprite cached for a path is kept, and lookups return null for unknown paths.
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
    public class SpritePoolManager : MonoBehaviour
    {
        private static SpritePoolManager mInstance;

        public static SpritePoolManager Instance
        {
            get
            {
                if (mInstance == null)
                {
                    GameObject singleton = new GameObject(
                        "SpritePoolManager", new Type[] { typeof(SpritePoolManager) })
                    {
                        // Placed far away and kept across scene loads, like ObjectPoolManager.
                        transform = { localPosition = new Vector3(9999999, 9999999, 9999999) }
                    };
                    mInstance = singleton.GetComponent<SpritePoolManager>();
                    if (Application.isPlaying)
                    {
                        DontDestroyOnLoad(mInstance.gameObject);
                    }
                    else
                    {
                        Debug.LogWarning("[SpritePoolManager] You'd better ignore SpritePoolManager in Editor mode");
                    }
                }

                return mInstance;
            }
        }

        #region SpriteCache

        Dictionary<string, Sprite> dic = new Dictionary<string, Sprite>();

        public void CacheSprite(string filePath, Sprite texture)
        {
            // A second sprite for a path already cached is ignored and does not replace the first.
            if (!dic.ContainsKey(filePath))
            {
                dic[filePath] = texture;
            }
        }

        public Sprite GetSprite(string filePath)
        {
            // Returns null when the path has never been cached; no entry is ever removed.
            if (dic.ContainsKey(filePath))
            {
                return dic[filePath];
            }

            return null;
        }
        #endregion
    }
}
