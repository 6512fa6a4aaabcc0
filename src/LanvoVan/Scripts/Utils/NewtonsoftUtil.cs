/*
 * Singleton IJsonConvert backed by Newtonsoft's JsonConvert with default settings. The private
 * constructor leaves INSTANCE as the only instance.
 */
using LanvoVan.Scripts.Common;
using Newtonsoft.Json;
using UnityEngine;

namespace LanvoVan.Scripts.Utils
{
    public class NewtonsoftUtil : IJsonConvert
    {
        public static readonly NewtonsoftUtil INSTANCE = new NewtonsoftUtil();

        private NewtonsoftUtil()
        {
        }

        public string ToString<T>(T t)
        {
            return JsonConvert.SerializeObject(t);
        }

        public T ToObject<T>(string content)
        {
            return JsonConvert.DeserializeObject<T>(content);
        }
    }
}
