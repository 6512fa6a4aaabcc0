using LanvoVan.Scripts.Common;
using LanvoVan.Scripts.Event.Interface;
using LanvoVan.Scripts.Utils;
using System;
using System.Collections.Generic;

namespace LanvoVan.Scripts.Event.Mgr
{
    /// <summary>
    /// This mirrors AndroidEventMgr but only logs. Its output goes through DormezoLogger, so
    /// nothing appears when logging is disabled.
    /// </summary>
    public class EditorEventMgr : IEventMgr
    {
        /// <summary>
        /// 初始化事件打点
        /// </summary>
        public void Init()
        {
            DormezoLogger.LogFormat("LanvoVan EditorEventMgr ===> Init");
        }

        /// <summary>
        /// 数数上传打点
        /// </summary>
        /// <param name="eventName"> 打点事件名 </param>
        /// <param name="msg"> 打点事件数据 </param>
        public void LogEvent(string eventName, Dictionary<string, object> msg = null)
        {
            // Null and empty dictionaries both log as an empty JSON object, matching the Android
            // side for null.
            string jsonStr = "{}";
            try
            {
                // IsNullOrEmpty is called as an extension, so a null msg reaches it without a
                // NullReferenceException.
                if (!msg.IsNullOrEmpty())
                {
                    jsonStr = JsonUtil.ToString(msg);
                }
            }
            catch (Exception e)
            {
                // A serialization failure is logged in place of the payload rather than thrown, so
                // a bad value never stops the caller.
                jsonStr = $"SerializeObject To paramStr Error : {e}";
            }

            DormezoLogger.LogFormat("LanvoVan EditorEventMgr ===> LogEvent: eventName = {0}, msg = {1}", eventName, jsonStr);
        }

        /// <summary>
        ///  数数上传打点
        /// </summary>
        /// <param name="eventName"> 打点事件名 </param>
        /// <param name="msg"> 打点事件数据 </param>
        public void LogEvent(string eventName, string msg)
        {
            DormezoLogger.LogFormat("LanvoVan EditorEventMgr ===> LogEvent: eventName = {0}, msg = {1}", eventName, msg);
        }

        /// <summary>
        /// 设置属性(一次设置)，每次都发送
        /// </summary>
        /// <param name="jsonStr"></param>
        public void SetSuperProperties(string jsonStr)
        {
            DormezoLogger.LogFormat("LanvoVan EditorEventMgr ===> SetEventUserProperty: jsonStr = {0}", jsonStr);
        }

        /// <summary>
        /// 设置属性(多次设置)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void user_set(string key, object value)
        {
            DormezoLogger.LogFormat("LanvoVan EditorEventMgr ===> user_set: key = {0},value = {1}", key, value);
        }

        /// <summary>
        /// 设置属性(单次设置)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void user_setOnce(string key, object value)
        {
            DormezoLogger.LogFormat("LanvoVan EditorEventMgr ===> user_setOnce: key = {0},value = {1}", key, value);
        }

        /// <summary>
        /// 叠加式数值类属性
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void user_add(string key, float value)
        {
            DormezoLogger.LogFormat("LanvoVan EditorEventMgr ===> user_add: key = {0},value = {1}", key, value);
        }

        /// <summary>
        /// 列表类属性（追加）
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void user_append(string key, object value)
        {
            DormezoLogger.LogFormat("LanvoVan EditorEventMgr ===> user_append: key = {0},value = {1}", key, value);
        }

        /// <summary>
        /// 属性重置为空
        /// </summary>
        /// <param name="key"></param>
        public void user_unset(string[] key)
        {
            // The string array is passed as the format arguments themselves, so only its first
            // element fills {0}.
            DormezoLogger.LogFormat("LanvoVan EditorEventMgr ===> user_unset: key = {0}", key);
        }

        /// <summary>
        /// 永久删除   该属性类型将不再每次发送   使用kReportEventUserProperty重新置为可发送
        /// </summary>
        public void user_delete()
        {
            // This is logged as a warning because it permanently deletes properties on the native
            // side.
            DormezoLogger.LogWarningFormat("LanvoVan EditorEventMgr ===> user_delete!!!!!!!");
        }
    }
}
