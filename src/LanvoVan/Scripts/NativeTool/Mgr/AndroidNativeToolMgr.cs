/*
 * Implements INativeToolMgr with an empty constructor and an Init that does nothing.
 */
using UnityEngine;
using LanvoVan.Scripts.NativeTool.Interface;

namespace LanvoVan.Scripts.NativeTool.Mgr
{
    public class AndroidNativeToolMgr : INativeToolMgr
    {
        public AndroidNativeToolMgr() { }

        public void Init()
        {

        }
    }
}
