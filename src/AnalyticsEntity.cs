/* WARNING: generated file - do not modify! */
public sealed class AnalyticsEntity : Entitas.Entity {

    /// <summary>
    /// Reads the EventName slot and casts it; check hasEventName first when the component may be
    /// absent.
    /// </summary>
    public EventNameComponent eventName { get { return (EventNameComponent)GetComponent(AnalyticsComponentsLookup.EventName); } }

    public bool hasEventName { get { return HasComponent(AnalyticsComponentsLookup.EventName); } }

    /// <summary>
    /// Gets an instance for the slot through CreateComponent, fills it, then adds it; Entitas
    /// AddComponent throws if the slot is already filled, so use ReplaceEventName in that case.
    /// </summary>
    public void AddEventName(string newValue) {
        var index = AnalyticsComponentsLookup.EventName;
        var component = (EventNameComponent)CreateComponent(index, typeof(EventNameComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds the component the same way as AddEventName, but ReplaceComponent also works on an
    /// empty slot by adding the component.
    /// </summary>
    public void ReplaceEventName(string newValue) {
        var index = AnalyticsComponentsLookup.EventName;
        var component = (EventNameComponent)CreateComponent(index, typeof(EventNameComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas throws when removing an absent component, so check hasEventName first.
    /// </summary>
    public void RemoveEventName() {
        RemoveComponent(AnalyticsComponentsLookup.EventName);
    }

    public ParameterComponent parameter { get { return (ParameterComponent)GetComponent(AnalyticsComponentsLookup.Parameter); } }

    public bool hasParameter { get { return HasComponent(AnalyticsComponentsLookup.Parameter); } }

    /// <summary>
    /// The dictionary is stored by reference, so later changes the caller makes to it show up in
    /// the component.
    /// </summary>
    public void AddParameter(System.Collections.Generic.Dictionary<string, object> newValue) {
        var index = AnalyticsComponentsLookup.Parameter;
        var component = (ParameterComponent)CreateComponent(index, typeof(ParameterComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Same steps as AddParameter, using ReplaceComponent, which adds the component if the slot is
    /// empty.
    /// </summary>
    public void ReplaceParameter(System.Collections.Generic.Dictionary<string, object> newValue) {
        var index = AnalyticsComponentsLookup.Parameter;
        var component = (ParameterComponent)CreateComponent(index, typeof(ParameterComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveParameter() {
        RemoveComponent(AnalyticsComponentsLookup.Parameter);
    }
}
