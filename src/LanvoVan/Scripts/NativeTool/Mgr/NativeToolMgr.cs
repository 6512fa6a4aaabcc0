/*
 * Exposes a shared INSTANCE and holds an AndroidNativeToolMgr in a private static field; its own
 * Init does nothing.
 */
using LanvoVan.Scripts.NativeTool.Interface;

namespace LanvoVan.Scripts.NativeTool.Mgr
{
    public class NativeToolMgr : INativeToolMgr
    {
        public static readonly NativeToolMgr INSTANCE = new NativeToolMgr();

        private static INativeToolMgr NATIVE_TOOL_MGR = new AndroidNativeToolMgr();

        public void Init()
        {

        }
    }
}
