/*
 * Singleton IJsonConvert backed by Unity's JsonUtility, which handles only fields Unity can
 * serialize, so its output can differ from the Newtonsoft variant.
 */
using LanvoVan.Scripts.Common;
using UnityEngine;

namespace LanvoVan.Scripts.Utils
{
    public class UnityJsonUtil : IJsonConvert
    {
        public static readonly UnityJsonUtil INSTANCE = new UnityJsonUtil();
        
        private UnityJsonUtil()
        {
        }

        public T ToObject<T>(string content)
        {
            return JsonUtility.FromJson<T>(content);
        }

        public string ToString<T>(T t)
        {
            return JsonUtility.ToJson(t);
        }
    }
}
