/*
 * Classifies the first field of a native message. Only an exact match of the ad prefix gives AD,
 * and anything else, null included, gives INVALID.
 */
using System;

namespace LanvoVan.Scripts.Common.Enum
{
    public static class NativeMsgHelper
    {
        private const string NATIVE_AD_MSG = "DormezoAdMsg";
        
        public static NativeMsgType GetMsgType(string msg)
        {
            if (msg == NATIVE_AD_MSG)
            {
                return NativeMsgType.AD;
            }
            return NativeMsgType.INVALID;
        }
    }
}
