/*
 * Singleton MonoBehaviour that receives strings from native code, splits them on '%' and sends ad
 * messages on to AdMgr.OnAdEvent. The instance getter creates a GameObject on first access. Awake
 * registers that object as the instance, renames it and keeps it across scene loads, while any
 * later copy destroys itself.
 */
using System;
using UnityEngine;
using LanvoVan.Scripts.Utils;
using LanvoVan.Scripts.Common.Enum;
using LanvoVan.Scripts.Ad.Mgr;

namespace LanvoVan.Scripts.Common
{
    public class NativeReceiver : MonoBehaviour
    {
        private static NativeReceiver INSTANCE = null;
        private static readonly char SPLIT_CODE = Convert.ToChar('%');
        
        public static NativeReceiver instance
        {
            get
            {
                if (INSTANCE != null)
                {
                    return INSTANCE;
                }
                // Auto create the instance.
                GameObject obj = new();
                // AddComponent runs Awake right away on this new active object, so INSTANCE is
                // already set when the next line returns it.
                obj.AddComponent<NativeReceiver>();
                return INSTANCE;
            }
        }

        private void Awake()
        {
            if (INSTANCE != null)
            {
                Destroy(gameObject);
                return;
            }

            INSTANCE = this;
            name = "NativeReceiver";
            DontDestroyOnLoad(gameObject);
        }
        
        public void Init()
        {
        }

        private void OnDestroy()
        {
            // Clearing the reference lets the getter build a new receiver on its next access.
            INSTANCE = null;
        }
        
        /// <summary>
        /// Example: "DormezoAdMsg%name%event%placeId%extra". The first field selects the handler
        /// and the rest go to it.
        /// </summary>
        public void OnNativeCallBack(string msg)
        {
            DormezoLogger.LogWarningFormat("LanvoVan NativeReceiver ====> OnNativeCallBack Msg: {0}", msg);
            // Splitting "DormezoAdMsg%name%event%placeId" gives four fields, and adding "%extra"
            // gives five.
            var msgList = msg.Split(SPLIT_CODE);
            if (CommonUtils.IsNullOrEmpty(msgList))
            {
                return;
            }
            var type = NativeMsgHelper.GetMsgType(msgList[0]);
            switch (type)
            {
                case NativeMsgType.INVALID:
                {
                    DormezoLogger.LogWarningFormat(
                        "LanvoVan NativeReceiver ====> OnNativeCallBack: INVALID Msg: {0}", msg);
                    return;
                }
                case NativeMsgType.AD:
                {
                    OnAdCallBack(msgList);
                    break;
                }
            }
        }

        private void OnAdCallBack(string[] msgList)
        {
            if (CommonUtils.IsNullOrEmpty(msgList))
            {
                return;
            }
            const int TEXT_COUNT_MAX = 5;
            const int TEXT_COUNT_MIN = 4;
            // Fewer than four fields (prefix, name, event, placement) means the message is dropped
            // without a log.
            if (msgList.Length < TEXT_COUNT_MIN)
            {
                return;
            }
            string adName = msgList[1];
            string eventName = msgList[2];
            string adPlaceId = msgList[3];
            // With five or more fields, field 4 is passed as extra and any later fields are
            // ignored. An extra that itself contained '%' arrives cut at its first '%'.
            if (msgList.Length >= TEXT_COUNT_MAX)
            {
                AdMgr.OnAdEvent(adName, eventName, adPlaceId, msgList[4]);
                return;
            }
            // With exactly four fields, extra takes its default empty string.
            AdMgr.OnAdEvent(adName, eventName, adPlaceId);
        }
    }
}
