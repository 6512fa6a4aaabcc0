/*
 * Keeps game data in a static in-memory cache backed by ES3. Save and saveData only update the
 * cache; nothing reaches ES3 until SaveData writes every cached entry. Load and getDataWithKey
 * check the cache first and fall back to ES3, and Load also caches what it reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Sources.Mono.Utils
{
    public class DataManager
    {
        static Dictionary<string, System.Object> _data = new Dictionary<string, System.Object>();

        public static void SaveData()
        {
            foreach (var kv in _data)
            {
                ES3.Save(kv.Key, kv.Value);
            }
        }

        /// <summary>
        /// True if the key is cached or stored in ES3, so a cached value that was never saved
        /// counts too.
        /// </summary>
        public static bool KeyExists(string key)
        {
            return _data.ContainsKey(key) || ES3.KeyExists(key);
        }

        /// <summary>
        /// T is not used: the value is stored as given, and only a later Load casts it.
        /// </summary>
        public static void Save<T>(string key, System.Object value)
        {
            if (_data.ContainsKey(key))
            {
                _data[key] = value;
            }
            else
            {
                _data.Add(key, value);
            }
        }

        /// <summary>
        /// Returns default(T) when the key is in neither place; a stored value of another type
        /// makes the cast throw InvalidCastException.
        /// </summary>
        public static T Load<T>(string key)
        {
            if (_data.ContainsKey(key))
            {
                return (T)_data[key];
            }
            else
            {
                T value = default(T);
                if (ES3.KeyExists(key))
                {
                    value = (T)ES3.Load<System.Object>(key);
                    _data.Add(key, value);
                }
                return value;
            }
        }

        public static void saveData(string key, string dataJsonStr)
        {
            if (_data.ContainsKey(key))
            {
                _data[key] = dataJsonStr;
            }
            else
            {
                _data.Add(key, dataJsonStr);
            }
        }

        /// <summary>
        /// Falls back to the string "{}" when the key is missing, so callers parsing JSON get an
        /// empty object. Unlike Load, a value read from ES3 is not cached.
        /// </summary>
        public static string getDataWithKey(string key)
        {
            if (_data.ContainsKey(key))
            {
                return (string)_data[key];
            }
            else if (ES3.KeyExists(key))
            {
                return ES3.Load<string>(key);
            }

            return "{}";
        }

        /// <summary>
        /// Drops the player's progress, the entries that the cloud save carries, from the cache
        /// and from ES3.
        /// </summary>
        public static void cleanData()
        {
            foreach (var key in new[] { StorageKey.UserInfo, StorageKey.UserState, StorageKey.SongRecord })
            {
                _data.Remove(key);
                ES3.DeleteKey(key);
            }
        }
    }
}
