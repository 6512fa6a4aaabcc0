/*
 * Disk cache that evicts files by how recently they were accessed. The constructor counts the
 * files already in the directory. Set writes new entries, and once the count limit is passed it
 * first deletes the oldest batch. Get, and Set on an existing file, refresh last access times, so
 * RemoveCache's sort removes the stale files.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

namespace UnityImageLoader.Cache
{
	public class LRUDiscCache : AbstractDiscCache
	{
		public LRUDiscCache(string cachePath) : base(cachePath)
		{
			FileInfo[] files = new DirectoryInfo(cachePath).GetFiles();
			this.total = files.Length;
			Debug.Log(string.Format("LRUDiscCache total = {0}", this.total));
		}

		public override void Set(string url, byte[] data)
		{
			if (data == null || data.Length == 0)
			{
				return;
			}
			// Payloads over 67108864 bytes are logged and not written.
			if (data.Length > 67108864)
			{
				Debug.Log("File is too large to save, url = " + url);
				return;
			}
			string path = base.GetPath(url);
			if (!File.Exists(path))
			{
				// Eviction runs only once more than 512 files are counted. For example, at 513
				// files a write first deletes up to 32 of the least recently accessed ones.
				if (this.total > this.MAX_FILE_SIZE)
				{
					this.RemoveCache();
				}
				File.WriteAllBytes(path, data);
				this.total++;
			}
			else
			{
				File.SetLastAccessTime(path, DateTime.Now);
			}
		}

		private void RemoveCache()
		{
			Debug.Log(string.Format("LRUDiscCache RemoveCache, total = {0}", this.total));
			FileInfo[] files = new DirectoryInfo(this.cachePath).GetFiles();
			if (files.Length > 1)
			{
				// Sorting in ascending order of access time puts the oldest files first, so the
				// first DELETE_FILE_SIZE entries are the ones deleted.
				Array.Sort(files, new LRUDiscCache.FileDateSort());
				int num = Math.Min(this.DELETE_FILE_SIZE, files.Length);
				for (int i = 0; i < num; i++)
				{
					this.total--;
					files[i].Delete();
				}
			}
			else if (files.Length == 1)
			{
				files[0].Delete();
			}
		}

		public override byte[] Get(string url)
		{
			string path = base.GetPath(url);
			if (File.Exists(path))
			{
				byte[] result = File.ReadAllBytes(path);
				try
				{
					File.SetLastAccessTime(path, DateTime.Now);
				}
				catch (IOException ex)
				{
					Debug.LogError(string.Format("SetLastAccessTime error, ex = {0}", ex));
				}
				return result;
			}
			return null;
		}

		private int total;

		private int DELETE_FILE_SIZE = 32;

		private int MAX_FILE_SIZE = 512;

		protected internal class FileDateSort : IComparer
		{
			/// <summary>
			/// Nulls sort before files, and files are ordered by last access time, earliest first.
			/// </summary>
			public int Compare(object x, object y)
			{
				if (x == null && y == null)
				{
					return 0;
				}
				if (x == null)
				{
					return -1;
				}
				if (y == null)
				{
					return 1;
				}
				FileInfo fileInfo = (FileInfo)x;
				FileInfo fileInfo2 = (FileInfo)y;
				return fileInfo.LastAccessTime.CompareTo(fileInfo2.LastAccessTime);
			}
		}
	}
}
