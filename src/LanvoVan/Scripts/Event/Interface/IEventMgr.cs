/*
 * Sets up events, logs them with a dictionary or string payload, sets global properties from JSON,
 * and sets, adds to, appends to, unsets or deletes user properties.
 */
using System.Collections.Generic;

namespace LanvoVan.Scripts.Event.Interface
{
    public interface IEventMgr
    {
        void Init();
        /// <summary>
        /// Calling LogEvent(name, null) is ambiguous between the two overloads and does not
        /// compile. LogEvent(name) alone uses this overload.
        /// </summary>
        void LogEvent(string eventName, Dictionary<string, object> msg = null);
        void LogEvent(string eventName, string msg);
        void SetSuperProperties(string jsonStr);
        void user_set(string key, object value);
        void user_setOnce(string key, object value);
        void user_add(string key, float value);
        void user_append(string key, object value);
        void user_unset(string[] key);
        void user_delete();
    }
}
