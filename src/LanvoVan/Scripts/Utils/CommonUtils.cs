using System.Collections.Generic;

namespace LanvoVan.Scripts.Utils
{
    public static class CommonUtils
    {
        /// <summary>
        /// 集合为空
        /// </summary>
        /// <param name="list"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static bool IsNullOrEmpty<T>(this ICollection<T> list)
        {
            // A null collection counts as empty, so callers can skip their own null check.
            return null == list || !(list.Count > 0);
        }
        
        /// <summary>
        /// 字符串为空
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsNullOrEmpty(this string value) {
            // Same as string.IsNullOrEmpty; whitespace-only strings count as non-empty.
            return value == null || value.Length == 0;
        }
    }
}
