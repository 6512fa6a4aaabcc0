/// <summary>
/// Holds the log, warning and error messages that DebugLogSystem prints.
/// </summary>
public sealed class DebugContext : Entitas.Context<DebugEntity> {
    public DebugContext()
        : base(DebugComponentsLookup.TotalComponents, 0, new Entitas.ContextInfo(
                "Debug",
                DebugComponentsLookup.componentNames,
                DebugComponentsLookup.componentTypes),
            entity => new Entitas.SafeAERC(entity),
            () => new DebugEntity()) {
    }
}
