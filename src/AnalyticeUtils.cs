/*
 * Static gateway from analytics calls to the event manager singleton. Each method first checks
 * IsTestMode. When that is false, it forwards its arguments unchanged to the matching event
 * manager call, covering logged events, super properties and user profile set, set-once, add,
 * append, unset and delete.
 */
using System.Collections.Generic;
using LanvoVan.Scripts.Event.Mgr;
using UnityEngine;


public class AnalyticeUtils
{
    /// <summary>
    /// Single switch for all reporting. If this returned true, every method below would return
    /// before touching the event manager; as written it is always false.
    /// </summary>
    static bool IsTestMode
    {
        get { return false; }
    }

    public static void ReportEvent(string eventName, Dictionary<string, object> msg)
    {
        if (IsTestMode) return;
        EventMgr.INSTANCE.LogEvent(eventName, msg);
    }

    public void ReportSuperProperties(string jsonStr)
    {
        if (IsTestMode) return;
        EventMgr.INSTANCE.SetSuperProperties(jsonStr);
    }

    public static void ReportUser_Set(string key, object value)
    {
        if (IsTestMode) return;
        EventMgr.INSTANCE.user_set(key, value);
    }

    public static void ReportUser_SetOnce(string key, object value)
    {
        if (IsTestMode) return;
        EventMgr.INSTANCE.user_setOnce(key, value);
    }

    public static void ReportUser_Add(string key, float value)
    {
        if (IsTestMode) return;
        EventMgr.INSTANCE.user_add(key, value);
    }

    public static void ReportUser_Append(string key, object value)
    {
        if (IsTestMode) return;
        EventMgr.INSTANCE.user_append(key, value);
    }

    public static void ReportUser_Unset(string[] key)
    {
        if (IsTestMode) return;
        EventMgr.INSTANCE.user_unset(key);
    }

    public static void ReportUser_Delete()
    {
        if (IsTestMode) return;
        EventMgr.INSTANCE.user_delete();
    }

    public static void ReportException(string condition, string stackTrace)
    {
        if (IsTestMode) return;
        // Both parts are joined into one string logged under a fixed event name. For example,
        // condition "x" and trace "y" give "condition : x, stackTrace : y".
        string msg = "condition : " + condition + ", stackTrace : " + stackTrace;
        EventMgr.INSTANCE.LogEvent("DormezoException", msg);
    }
}
