/*
 * Converts objects to and from JSON through the Newtonsoft-backed IJsonConvert singleton. Errors
 * are logged through DormezoLogger instead of being thrown, unless a caller asks ToObject to
 * rethrow.
 */
using System;
using LanvoVan.Scripts.Common;
using UnityEngine;

namespace LanvoVan.Scripts.Utils
{
    public static class JsonUtil
    {
        private static readonly IJsonConvert JSON_CONVERT = NewtonsoftUtil.INSTANCE;

        public static string ToString<T>(T obj)
        {
            try
            {
                // A null object gives "" rather than the JSON text "null".
                if (obj == null)
                {
                    return "";
                }

                return JSON_CONVERT.ToString(obj);
            }
            catch (Exception e)
            {
                DormezoLogger.LogErrorFormat("JsonUtil ToString Error = {0}", e);
                return "";
            }
        }

        public static T ToObject<T>(string content, bool throwable = false)
        {
            try
            {
                // A null or empty string gives default(T) without calling the converter, so it is
                // never treated as a parse error.
                return string.IsNullOrEmpty(content) ? default(T) : JSON_CONVERT.ToObject<T>(content);
            }
            catch (Exception e)
            {
                DormezoLogger.LogErrorFormat("JsonUtil ToObject Fail, error:{0}, content:[{1}]", e.Message, content);
                // The bare "throw;" rethrows the original exception with its stack trace after it
                // has been logged.
                if (throwable)
                {
                    throw;
                }

                return default(T);
            }
        }
    }
}
