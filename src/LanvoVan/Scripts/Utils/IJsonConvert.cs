/*
 * ToObject parses a string into T and ToString writes T back. PeTimeEnum lists time units from
 * milliseconds to days.
 */
namespace LanvoVan.Scripts.Utils
{
    public interface IJsonConvert
    {
        T ToObject<T>(string content);
        string ToString<T>(T t);
    }
}

namespace LanvoVan.Scripts.Utils.Task
{
    public enum PeTimeEnum
    {
        MILLISECOND = 0,
        SECOND = 1,
        MINUTE = 2,
        HOUR = 3,
        DAY = 4,
    }
}
