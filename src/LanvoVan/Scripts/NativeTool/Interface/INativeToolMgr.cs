/*
 * A single setup entry point that takes no arguments and returns nothing.
 */
namespace LanvoVan.Scripts.NativeTool.Interface
{
    public interface INativeToolMgr
    {
        void Init();
    }
}
