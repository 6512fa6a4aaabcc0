using LanvoVan.Scripts.Event.Interface;
using System.Collections.Generic;

namespace LanvoVan.Scripts.Event.Mgr
{
	/// <summary>
	/// This is a singleton facade. Every call forwards to a single backend that is fixed to
	/// AndroidEventMgr on every platform, the editor included.
	/// </summary>
	public class EventMgr : IEventMgr
	{
		#region Static Field

		/// <summary>
		/// INSTANCE is initialized before EVENT_MGR, which works because the constructor does not
		/// touch EVENT_MGR.
		/// </summary>
		public static readonly EventMgr INSTANCE = new EventMgr();
		/// <summary>
		/// Changing this one line switches all callers to another backend, such as EditorEventMgr.
		/// </summary>
		private static readonly IEventMgr EVENT_MGR = new AndroidEventMgr();

		#endregion

		#region Constructor

		/// <summary>
		/// The constructor is private, so INSTANCE is the only instance.
		/// </summary>
		private EventMgr()
		{
		}

		#endregion
        
		#region Override Function

        /// <summary>
        /// 初始化事件打点
        /// </summary>
        public void Init()
        {
            EVENT_MGR.Init();
        }

        /// <summary>
        /// 数数上传打点
        /// </summary>
        /// <param name="eventName"> 打点事件名 </param>
        /// <param name="msg"> 打点事件数据 </param>
        public void LogEvent(string eventName, Dictionary<string, object> msg = null)
        {
            // A null msg is passed through, and the backend turns it into an empty JSON object.
            EVENT_MGR.LogEvent(eventName, msg);
        }

        /// <summary>
        /// 数数上传打点
        /// </summary>
        /// <param name="eventName"> 打点事件名 </param>
        /// <param name="msg"> 打点事件数据 </param>
        public void LogEvent(string eventName, string msg)
        {
            EVENT_MGR.LogEvent(eventName, msg);
        }

        /// <summary>
        /// 设置属性(一次设置)，每次都发送
        /// </summary>
        /// <param name="jsonStr"></param>
        public void SetSuperProperties(string jsonStr)
        {
            EVENT_MGR.SetSuperProperties(jsonStr);
        }

        /// <summary>
        /// 设置属性(多次设置)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void user_set(string key, object value)
        {
            EVENT_MGR.user_set(key, value);
        }

        /// <summary>
        /// 设置属性(单次设置)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void user_setOnce(string key, object value)
        {
            EVENT_MGR.user_setOnce(key, value);
        }

        /// <summary>
        /// 叠加式数值类属性
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void user_add(string key, float value)
        {
            EVENT_MGR.user_add(key, value);
        }

        /// <summary>
        /// 列表类属性（追加）
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void user_append(string key, object value)
        {
            EVENT_MGR.user_append(key, value);
        }

        /// <summary>
        /// 属性重置为空
        /// </summary>
        /// <param name="key"></param>
        public void user_unset(string[] key)
        {
            EVENT_MGR.user_unset(key);
        }

        /// <summary>
        /// 永久删除   该属性类型将不再每次发送   使用kReportEventUserProperty重新置为可发送
        /// </summary>
        public void user_delete()
        {
            EVENT_MGR.user_delete();
        }

        #endregion
    }
}
