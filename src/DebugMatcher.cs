/*
 * Supplies one cached matcher for each of the Error, Log and Warning components. Each is built on
 * first read as an all-of matcher over one DebugComponentsLookup index, with the lookup's names
 * attached; uncached AllOf and AnyOf helpers cover combinations.
 */
using Entitas;

/// <summary>
/// Cached single-component matchers for the Debug context, built on first read.
/// </summary>
public sealed class DebugMatcher {

    static IMatcher<DebugEntity> _matcherError;

    public static IMatcher<DebugEntity> Error {
        get {
            if (_matcherError == null) {
                var matcher = (Matcher<DebugEntity>)Matcher<DebugEntity>.AllOf(DebugComponentsLookup.Error);
                matcher.componentNames = DebugComponentsLookup.componentNames;
                _matcherError = matcher;
            }

            return _matcherError;
        }
    }

    static IMatcher<DebugEntity> _matcherLog;

    public static IMatcher<DebugEntity> Log {
        get {
            if (_matcherLog == null) {
                // DebugComponentsLookup.Log is 1, so this is AllOf(1): an entity qualifies when it
                // has the component at index 1, whatever else it holds.
                var matcher = (Matcher<DebugEntity>)Matcher<DebugEntity>.AllOf(DebugComponentsLookup.Log);
                matcher.componentNames = DebugComponentsLookup.componentNames;
                _matcherLog = matcher;
            }

            return _matcherLog;
        }
    }

    static IMatcher<DebugEntity> _matcherWarning;

    public static IMatcher<DebugEntity> Warning {
        get {
            if (_matcherWarning == null) {
                var matcher = (Matcher<DebugEntity>)Matcher<DebugEntity>.AllOf(DebugComponentsLookup.Warning);
                matcher.componentNames = DebugComponentsLookup.componentNames;
                _matcherWarning = matcher;
            }

            return _matcherWarning;
        }
    }

    /// <summary>
    /// These helpers attach no componentNames and return a new matcher on each call.
    /// </summary>
    public static IAllOfMatcher<DebugEntity> AllOf(params int[] indices) {
        return Matcher<DebugEntity>.AllOf(indices);
    }

    public static IAllOfMatcher<DebugEntity> AllOf(params IMatcher<DebugEntity>[] matchers) {
        return Matcher<DebugEntity>.AllOf(matchers);
    }

    /// <summary>
    /// AnyOf(DebugComponentsLookup.Error, DebugComponentsLookup.Warning), indices 0 and 2, accepts
    /// entities holding either message, but not one holding only a Log.
    /// </summary>
    public static IAnyOfMatcher<DebugEntity> AnyOf(params int[] indices) {
        return Matcher<DebugEntity>.AnyOf(indices);
    }

    public static IAnyOfMatcher<DebugEntity> AnyOf(params IMatcher<DebugEntity>[] matchers) {
        return Matcher<DebugEntity>.AnyOf(matchers);
    }
}
