/*
 * Base class for in-memory Sprite caches that holds a capacity limit; subclasses implement Get and
 * Set.
 */
using UnityEngine;

namespace UnityImageLoader.Cache
{
	public abstract class AbstractMemoryCache : ICache<Sprite>
	{
		protected AbstractMemoryCache() : this(16777216L)
		{
		}

		protected AbstractMemoryCache(long capacity)
		{
			// A zero or negative capacity falls back to 16777216.
			this.capacity = ((capacity <= 0L) ? 16777216L : capacity);
		}

		public abstract Sprite Get(string url);

		public abstract void Set(string url, Sprite value);

		private const long DEFAULT_CAPACITY = 16777216L;

		protected internal readonly long capacity;
	}
}
