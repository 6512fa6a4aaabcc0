/// <summary>
/// Component indices for the Debug context. Each index must equal the position of its entry in
/// componentNames and componentTypes.
/// </summary>
public static class DebugComponentsLookup {
    public const int Error = 0;
    public const int Log = 1;
    public const int Warning = 2;

    public const int TotalComponents = 3;

    public static readonly string[] componentNames = {
        "Error",
        "Log",
        "Warning"
    };

    public static readonly System.Type[] componentTypes = {
        typeof(ErrorComponent),
        typeof(LogComponent),
        typeof(WarningComponent)
    };
}
