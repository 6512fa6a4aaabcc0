/*
 * Lazily created singleton: the first access to instance builds a GameObject that persists across
 * scene loads and adds ResMgr to it.
 */
using System;
using UnityEngine;
using Util.Res.Helper;

namespace Util.Res.UnityRes
{
	public class ResMgr : MonoBehaviour
	{
		public static ResMgr instance
		{
			get
			{
				if (!(ResMgr.INSTANCE == null))
				{
					return ResMgr.INSTANCE;
				}
				GameObject gameObject = new GameObject("ResMgr");
				UnityEngine.Object.DontDestroyOnLoad(gameObject);
				ResMgr.INSTANCE = gameObject.AddComponent<ResMgr>();
				return ResMgr.INSTANCE;
			}
		}

		private static ResMgr INSTANCE;
	}
}
