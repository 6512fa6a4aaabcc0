/// <summary>
/// Supplies matchers for Analytics entities: four pass-through AllOf/AnyOf factories, plus two
/// single-component matchers for EventName and Parameter. Each of those two is built from its
/// AnalyticsComponentsLookup index on first read and then reused on every later read.
/// </summary>
public sealed class AnalyticsMatcher {

    /// <summary>
    /// Null until the property of the same name is first read; after that it holds the one matcher
    /// instance that property returns.
    /// </summary>
    static Entitas.IMatcher<AnalyticsEntity> _matcherEventName;
    static Entitas.IMatcher<AnalyticsEntity> _matcherParameter;

    /// <summary>
    /// These four helpers forward straight to Entitas and set no componentNames themselves, so each
    /// call builds a new matcher.
    /// </summary>
    public static Entitas.IAllOfMatcher<AnalyticsEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<AnalyticsEntity>.AllOf(indices);
    }

    public static Entitas.IAllOfMatcher<AnalyticsEntity> AllOf(params Entitas.IMatcher<AnalyticsEntity>[] matchers) {
        return Entitas.Matcher<AnalyticsEntity>.AllOf(matchers);
    }

    public static Entitas.IAnyOfMatcher<AnalyticsEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<AnalyticsEntity>.AnyOf(indices);
    }

    public static Entitas.IAnyOfMatcher<AnalyticsEntity> AnyOf(params Entitas.IMatcher<AnalyticsEntity>[] matchers) {
        return Entitas.Matcher<AnalyticsEntity>.AnyOf(matchers);
    }

    public static Entitas.IMatcher<AnalyticsEntity> EventName {
        get {
            if (_matcherEventName == null) {
                var matcher = (Entitas.Matcher<AnalyticsEntity>)Entitas.Matcher<AnalyticsEntity>.AllOf(AnalyticsComponentsLookup.EventName);
                // The cast to the concrete Matcher gives access to componentNames, so the matcher
                // can show component names instead of bare indices.
                matcher.componentNames = AnalyticsComponentsLookup.componentNames;
                _matcherEventName = matcher;
            }

            return _matcherEventName;
        }
    }

    public static Entitas.IMatcher<AnalyticsEntity> Parameter {
        get {
            if (_matcherParameter == null) {
                var matcher = (Entitas.Matcher<AnalyticsEntity>)Entitas.Matcher<AnalyticsEntity>.AllOf(AnalyticsComponentsLookup.Parameter);
                matcher.componentNames = AnalyticsComponentsLookup.componentNames;
                _matcherParameter = matcher;
            }

            return _matcherParameter;
        }
    }
}
