/*
 * A string-keyed store of V. Its behaviour on a missing key is set by each implementation.
 */
namespace UnityImageLoader.Cache
{
    public interface ICache<V>
    {
        void Set(string key, V value);
        V Get(string key);
    }
}
