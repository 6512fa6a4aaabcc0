/*
 * Forwards analytics events unchanged to AnalyticeUtils.ReportEvent.
 */
using System.Collections.Generic;

namespace Sources.Mono.Utils
{
    public class EventUtils
    {
        public static void logEvent(string eventName, Dictionary<string, object> msg)
        {
            AnalyticeUtils.ReportEvent(eventName, msg);
        }
    }
}
