public sealed partial class DebugEntity : Entitas.Entity {

    /// <summary>
    /// Each message component holds one string; Add throws if the entity already has one.
    /// </summary>
    public ErrorComponent error { get { return (ErrorComponent)GetComponent(DebugComponentsLookup.Error); } }
    /// <summary>
    /// Read error only when this is true; the getter fetches the component at index 0 without
    /// checking first.
    /// </summary>
    public bool hasError { get { return HasComponent(DebugComponentsLookup.Error); } }

    /// <summary>
    /// CreateComponent may return a reused instance from this index's component pool, so the
    /// message is written on every call before AddComponent attaches it.
    /// </summary>
    public void AddError(string newMessage) {
        var index = DebugComponentsLookup.Error;
        var component = (ErrorComponent)CreateComponent(index, typeof(ErrorComponent));
        component.message = newMessage;
        AddComponent(index, component);
    }

    /// <summary>
    /// Unlike AddError, this works whether or not an Error is present; any old component is swapped
    /// for the new one.
    /// </summary>
    public void ReplaceError(string newMessage) {
        var index = DebugComponentsLookup.Error;
        var component = (ErrorComponent)CreateComponent(index, typeof(ErrorComponent));
        component.message = newMessage;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removing an Error the entity lacks throws, so check hasError first when unsure.
    /// </summary>
    public void RemoveError() {
        RemoveComponent(DebugComponentsLookup.Error);
    }
}

public sealed partial class DebugEntity {

    public LogComponent log { get { return (LogComponent)GetComponent(DebugComponentsLookup.Log); } }
    public bool hasLog { get { return HasComponent(DebugComponentsLookup.Log); } }

    /// <summary>
    /// Log sits at index 1 and follows the same add, replace and remove rules as Error.
    /// </summary>
    public void AddLog(string newMessage) {
        var index = DebugComponentsLookup.Log;
        var component = (LogComponent)CreateComponent(index, typeof(LogComponent));
        component.message = newMessage;
        AddComponent(index, component);
    }

    public void ReplaceLog(string newMessage) {
        var index = DebugComponentsLookup.Log;
        var component = (LogComponent)CreateComponent(index, typeof(LogComponent));
        component.message = newMessage;
        ReplaceComponent(index, component);
    }

    public void RemoveLog() {
        RemoveComponent(DebugComponentsLookup.Log);
    }
}

public sealed partial class DebugEntity {

    public WarningComponent warning { get { return (WarningComponent)GetComponent(DebugComponentsLookup.Warning); } }
    public bool hasWarning { get { return HasComponent(DebugComponentsLookup.Warning); } }

    /// <summary>
    /// Warning sits at index 2 and behaves the same way.
    /// </summary>
    public void AddWarning(string newMessage) {
        var index = DebugComponentsLookup.Warning;
        var component = (WarningComponent)CreateComponent(index, typeof(WarningComponent));
        component.message = newMessage;
        AddComponent(index, component);
    }

    public void ReplaceWarning(string newMessage) {
        var index = DebugComponentsLookup.Warning;
        var component = (WarningComponent)CreateComponent(index, typeof(WarningComponent));
        component.message = newMessage;
        ReplaceComponent(index, component);
    }

    public void RemoveWarning() {
        RemoveComponent(DebugComponentsLookup.Warning);
    }
}
