/*
 * Message kinds: INVALID is 0, the default, and AD.
 */
namespace LanvoVan.Scripts.Common.Enum
{
    public enum NativeMsgType
    {
        INVALID = 0,
        AD = 1,
    }
}
