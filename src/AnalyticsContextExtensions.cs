/*
 * Records an analytics event as a new analytics entity holding the name and, only when data is
 * non-null, its parameters.
 */
using System.Collections.Generic;

public static class AnalyticsContextExtensions
{
    public static void LogEvent(this AnalyticsContext context, string eventName,
        Dictionary<string, object> data = null)
    {
        var e = context.CreateEntity();
        e.AddEventName(eventName);
        if (data != null)
        {
            e.AddParameter(data);
        }
    }
}
