using LanvoVan.Scripts.Event.Interface;
using LanvoVan.Scripts.Utils;
using System.Collections.Generic;
using UnityEngine;

namespace LanvoVan.Scripts.Event.Mgr
{
    public class AndroidEventMgr: IEventMgr
    {
        private const string JAVA_CLASS = "com.dormezo.dormezo_library.event.EventHelper";

        /// <summary>
        /// The Java class handle is created once when this type is first used and is shared by
        /// every instance.
        /// </summary>
        private static readonly AndroidJavaClass JC = new AndroidJavaClass(JAVA_CLASS);

        /// <summary>
        /// 初始化事件打点
        /// </summary>
        public void Init()
        {
            JC.CallStatic("Init");
        }

        /// <summary>
        /// 数数上传打点
        /// </summary>
        /// <param name="eventName"> 打点事件名 </param>
        /// <param name="msg"> 打点事件数据 </param>
        public void LogEvent(string eventName, Dictionary<string, object> msg = null)
        {
            // A null dictionary is sent as an empty JSON object, so the native side always
            // receives valid JSON. An empty dictionary is still serialized.
            string jsonStr = msg != null ? JsonUtil.ToString(msg) : "{}"; 
            LogEvent(eventName, jsonStr);
        }
    
        /// <summary>
        /// 数数上传打点
        /// </summary>
        /// <param name="eventName"> 打点事件名 </param>
        /// <param name="msg"> 打点事件数据 </param>
        public void LogEvent(string eventName, string msg)
        {
            // The event name and message go across unchanged. The caller must pass a JSON string
            // when the native side expects one.
            JC.CallStatic("LogEvent", eventName, msg);
        }

        /// <summary>
        /// 设置属性(一次设置)，每次都发送
        /// </summary>
        /// <param name="jsonStr"></param>
        public void SetSuperProperties(string jsonStr)
        {
            JC.CallStatic("SetEventUserProperty", jsonStr);
        }

        /// <summary>
        /// 设置属性(多次设置)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void user_set(string key, object value)
        {
            // The key and value are wrapped in a one-entry JSON object. A null key makes
            // Dictionary.Add throw before anything is sent.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add(key, value);
            string jsonStr = JsonUtil.ToString(dic);
            JC.CallStatic("user_set", jsonStr);
        }

        /// <summary>
        /// 设置属性(单次设置)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void user_setOnce(string key, object value)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add(key, value);
            string jsonStr = JsonUtil.ToString(dic);
            JC.CallStatic("user_setOnce", jsonStr);
        }

        /// <summary>
        /// 叠加式数值类属性
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void user_add(string key, float value)
        {
            // Unlike the other user_* calls, the key and number are passed as separate arguments
            // rather than as JSON.
            JC.CallStatic("user_add", key, value);
        }

        /// <summary>
        /// 列表类属性（追加）
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void user_append(string key, object value)
        {
            // This uses the same one-entry JSON wrapping as user_set. Only the native method name
            // differs.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add(key, value);
            string jsonStr = JsonUtil.ToString(dic);
            JC.CallStatic("user_append", jsonStr);
        }

        /// <summary>
        /// 属性重置为空
        /// </summary>
        /// <param name="key"></param>
        public void user_unset(string[] key)
        {
            // The key array is passed as a single argument and no return value is expected.
            JC.CallStatic("user_unset", new object[] { key });
        }

        /// <summary>
        /// 永久删除   该属性类型将不再每次发送   使用kReportEventUserProperty重新置为可发送
        /// </summary>
        public void user_delete()
        {
            JC.CallStatic("user_delete");
        }
    }
}
