/* WARNING: generated file - do not modify! */

public static class AnalyticsComponentsLookup {

    /// <summary>
    /// Each constant is a slot index into an entity's component array, and componentNames and
    /// componentTypes list their entries in that same order.
    /// </summary>
    public const int EventName = 0;
    public const int Parameter = 1;

    public const int TotalComponents = 2;

    public static readonly string[] componentNames = {
        "EventName",
        "Parameter"
    };

    public static readonly System.Type[] componentTypes = {
        typeof(EventNameComponent),
        typeof(ParameterComponent)
    };
}
