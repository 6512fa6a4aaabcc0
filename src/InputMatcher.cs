/*
 * Matchers for the Input context, used to build groups and collectors such as the Destroyed group
 * read by the cleanup and event systems. Each single-component matcher is made on first read and
 * cached in a static field, so every later read returns the same instance. The AllOf and AnyOf
 * helpers build a new matcher on each call.
 */
using Entitas;

/// <summary>
/// Cached single-component matchers for the Input context, built on first read.
/// </summary>
public sealed class InputMatcher {

    /// <summary>
    /// Null until AdClosed is first read; stays set afterwards.
    /// </summary>
    static IMatcher<InputEntity> _matcherAdClosed;

    public static IMatcher<InputEntity> AdClosed {
        get {
            if (_matcherAdClosed == null) {
                // AllOf returns an interface, so the cast reaches the concrete matcher whose
                // componentNames can be set.
                var matcher = (Matcher<InputEntity>)Matcher<InputEntity>.AllOf(InputComponentsLookup.AdClosed);
                // With names attached, the matcher prints as AdClosed instead of index 0 in
                // messages and while debugging.
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherAdClosed = matcher;
            }

            return _matcherAdClosed;
        }
    }

    static IMatcher<InputEntity> _matcherAdClosedListener;

    public static IMatcher<InputEntity> AdClosedListener {
        get {
            if (_matcherAdClosedListener == null) {
                var matcher = (Matcher<InputEntity>)Matcher<InputEntity>.AllOf(InputComponentsLookup.AdClosedListener);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherAdClosedListener = matcher;
            }

            return _matcherAdClosedListener;
        }
    }

    static IMatcher<InputEntity> _matcherAdRewarded;

    public static IMatcher<InputEntity> AdRewarded {
        get {
            if (_matcherAdRewarded == null) {
                var matcher = (Matcher<InputEntity>)Matcher<InputEntity>.AllOf(InputComponentsLookup.AdRewarded);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherAdRewarded = matcher;
            }

            return _matcherAdRewarded;
        }
    }

    /// <summary>
    /// Same lazy pattern for each remaining matcher; only the lookup index differs.
    /// </summary>
    static IMatcher<InputEntity> _matcherAdRewardedListener;

    public static IMatcher<InputEntity> AdRewardedListener {
        get {
            if (_matcherAdRewardedListener == null) {
                var matcher = (Matcher<InputEntity>)Matcher<InputEntity>.AllOf(InputComponentsLookup.AdRewardedListener);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherAdRewardedListener = matcher;
            }

            return _matcherAdRewardedListener;
        }
    }

    static IMatcher<InputEntity> _matcherDestroyed;

    /// <summary>
    /// Read by both DestroyDestroyedInputSystem's group and InputDestroyedEventSystem's collector,
    /// which get this one cached instance.
    /// </summary>
    public static IMatcher<InputEntity> Destroyed {
        get {
            if (_matcherDestroyed == null) {
                var matcher = (Matcher<InputEntity>)Matcher<InputEntity>.AllOf(InputComponentsLookup.Destroyed);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherDestroyed = matcher;
            }

            return _matcherDestroyed;
        }
    }

    static IMatcher<InputEntity> _matcherInputDestroyedListener;

    public static IMatcher<InputEntity> InputDestroyedListener {
        get {
            if (_matcherInputDestroyedListener == null) {
                var matcher = (Matcher<InputEntity>)Matcher<InputEntity>.AllOf(InputComponentsLookup.InputDestroyedListener);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherInputDestroyedListener = matcher;
            }

            return _matcherInputDestroyedListener;
        }
    }

    static IMatcher<InputEntity> _matcherSongId;

    public static IMatcher<InputEntity> SongId {
        get {
            if (_matcherSongId == null) {
                var matcher = (Matcher<InputEntity>)Matcher<InputEntity>.AllOf(InputComponentsLookup.SongId);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherSongId = matcher;
            }

            return _matcherSongId;
        }
    }

    static IMatcher<InputEntity> _matcherTouch;

    /// <summary>
    /// Read by InputContext for the group behind touchEntity on every access; the cache keeps each
    /// of those reads from building a new matcher.
    /// </summary>
    public static IMatcher<InputEntity> Touch {
        get {
            if (_matcherTouch == null) {
                var matcher = (Matcher<InputEntity>)Matcher<InputEntity>.AllOf(InputComponentsLookup.Touch);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherTouch = matcher;
            }

            return _matcherTouch;
        }
    }

    /// <summary>
    /// Combines indices, e.g. AllOf(InputComponentsLookup.Touch, InputComponentsLookup.SongId)
    /// matches entities with both; the result is not cached and carries no component names.
    /// </summary>
    public static IAllOfMatcher<InputEntity> AllOf(params int[] indices) {
        return Matcher<InputEntity>.AllOf(indices);
    }

    public static IAllOfMatcher<InputEntity> AllOf(params IMatcher<InputEntity>[] matchers) {
        return Matcher<InputEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Matches entities having at least one of the indices; like AllOf, it builds a new matcher on
    /// each call.
    /// </summary>
    public static IAnyOfMatcher<InputEntity> AnyOf(params int[] indices) {
        return Matcher<InputEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Combines existing matchers, e.g. AnyOf(AdClosed, AdRewarded) matches entities with either ad
    /// callback component.
    /// </summary>
    public static IAnyOfMatcher<InputEntity> AnyOf(params IMatcher<InputEntity>[] matchers) {
        return Matcher<InputEntity>.AnyOf(matchers);
    }
}
