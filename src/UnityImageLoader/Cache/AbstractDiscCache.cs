/*
 * Base class for disk caches of byte arrays. Each url maps to a file whose name is cachePath
 * followed directly by Animator.StringToHash(url). Access refreshes that file's last access time,
 * and subclasses implement Set and Get.
 */
using System;
using System.IO;
using UnityEngine;

namespace UnityImageLoader.Cache
{
	public abstract class AbstractDiscCache : ICache<byte[]>
	{
		protected AbstractDiscCache(string cachePath)
		{
			this.cachePath = cachePath;
		}

		public virtual void Access(string url)
		{
			string path = this.GetPath(url);
			if (File.Exists(path))
			{
				File.SetLastAccessTime(path, DateTime.Now);
			}
		}

		public virtual string GetPath(string url)
		{
			return this.cachePath + Animator.StringToHash(url);
		}

		public abstract void Set(string url, byte[] data);

		public abstract byte[] Get(string url);

		protected internal readonly string cachePath;
	}
}
