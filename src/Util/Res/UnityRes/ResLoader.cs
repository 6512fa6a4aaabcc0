/*
 * Loads Unity assets by path through shared, reference-counted ResObject entries. Each loader
 * tracks the entries it holds. A static global list lets a path already loaded by another loader
 * be reused with an extra Retain instead of a new load. Release and ReleaseAll drop this loader's
 * hold on its entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Util.Res.Helper;

namespace Util.Res.UnityRes
{
	public class ResLoader : IResourcesLoader
	{
		/// <summary>
		/// A new entry is retained once for this loader and added to both pools, so other loaders
		/// can find it in the global list.
		/// </summary>
		private ResObject LoadInit(string path)
		{
			ResObject resObject = new ResObject(path);
			resObject.Retain();
			this.loadedAssetsPool.Add(resObject);
			ResLoader.GLOBAL_LOADED_ASSETS_POOL.Add(resObject);
			return resObject;
		}

		private ResObject TryGetFromPool(string path)
		{
			ResObject resObject = this.loadedAssetsPool.Find((ResObject item) => item.path == path);
			if (resObject != null)
			{
				return resObject;
			}
			resObject = ResLoader.GLOBAL_LOADED_ASSETS_POOL.Find((ResObject item) => item.path == path);
			if (resObject == null)
			{
				return null;
			}
			// The entry was found only in the global list, so this loader takes its own reference
			// before tracking it.
			resObject.Retain();
			this.loadedAssetsPool.Add(resObject);
			return resObject;
		}

		public T LoadSync<T>(string path) where T : UnityEngine.Object
		{
			ResObject resObject = this.TryGetFromPool(path) ?? this.LoadInit(path);
			// Only a waiting object is loaded; a ready one already holds its asset.
			if (resObject.loadable)
			{
				resObject.LoadSync();
			}
			return resObject.asset as T;
		}

		/// <summary>
		/// onLoad gets the asset once it is ready, or null if loading fails.
		/// </summary>
		public void LoadAsync<T>(string path, Action<T> onLoad) where T : UnityEngine.Object
		{
			ResObject resObject = this.TryGetFromPool(path) ?? this.LoadInit(path);
			resObject.RegisteredLoadDoneEvent((bool success, IResources res) => onLoad?.Invoke(success ? res.asset as T : null));
			if (resObject.loadable)
			{
				resObject.LoadAsync();
			}
		}

		public void Release(IResources resObject)
		{
			ResObject resObject2 = resObject as ResObject;
			if (resObject2 == null)
			{
				return;
			}
			if (this.loadedAssetsPool.Contains(resObject2))
			{
				this.loadedAssetsPool.Remove(resObject2);
			}
			resObject.Release();
		}

		public void Release(string path)
		{
			foreach (ResObject resObject in this.loadedAssetsPool)
			{
				if (path == resObject.path)
				{
					this.Release(resObject);
					// Release removes the entry from the list being enumerated, so the loop must
					// stop at once.
					break;
				}
			}
		}

		public void ReleaseAll()
		{
			foreach (ResObject resObject in this.loadedAssetsPool)
			{
				resObject.Release();
			}
			// Entries are released during the loop without being removed, and the list is cleared
			// afterwards.
			this.loadedAssetsPool.Clear();
		}

		private List<ResObject> loadedAssetsPool = new List<ResObject>();

		public static readonly List<ResObject> GLOBAL_LOADED_ASSETS_POOL = new List<ResObject>();
	}
}
