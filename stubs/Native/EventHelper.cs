// Stand-in for the phone's analytics SDK (Java class com.dormezo.dormezo_library.event.EventHelper):
// writes each event and user property to the log instead of sending it.
using UnityEngine;

namespace Native
{
    [AndroidNative("com.dormezo.dormezo_library.event.EventHelper")]
    public static class EventHelper
    {
        public static void Init()
        {
            Debug.Log("EventHelper Init");
        }

        public static void LogEvent(string eventName, string json)
        {
            Debug.Log("EventHelper LogEvent " + eventName + " " + json);
        }

        public static void user_set(string json)
        {
            Debug.Log("EventHelper user_set " + json);
        }
    }
}
