/// <summary>
/// Hands out one cached single-component matcher for each UserInfo component, plus helpers that
/// build AllOf and AnyOf matchers. Each property builds its matcher on first read from the matching
/// UserInfoComponentsLookup index. It then attaches the lookup's name table and keeps the result in
/// a static field, so later reads return the same instance. The four helpers at the end pass
/// straight through to Entitas and neither cache their result nor attach names.
/// </summary>
public sealed class UserInfoMatcher {

    /// <summary>
    /// Per-component caches, each null until its property is first read and then holding that
    /// matcher for the rest of the process.
    /// </summary>
    static Entitas.IMatcher<UserInfoEntity> _matcherAnonymousUserId;
    static Entitas.IMatcher<UserInfoEntity> _matcherAnyUserAvatarListener;
    static Entitas.IMatcher<UserInfoEntity> _matcherAnyUserAvatarRemovedListener;
    static Entitas.IMatcher<UserInfoEntity> _matcherAnyUserNameListener;
    static Entitas.IMatcher<UserInfoEntity> _matcherAnyUserNameRemovedListener;
    static Entitas.IMatcher<UserInfoEntity> _matcherDestroyed;
    static Entitas.IMatcher<UserInfoEntity> _matcherDoNotSave;
    static Entitas.IMatcher<UserInfoEntity> _matcherUserAvatar;
    static Entitas.IMatcher<UserInfoEntity> _matcherUserId;
    static Entitas.IMatcher<UserInfoEntity> _matcherUserInfoDestroyedListener;
    static Entitas.IMatcher<UserInfoEntity> _matcherUserName;

    public static Entitas.IMatcher<UserInfoEntity> AnonymousUserId {
        get {
            if (_matcherAnonymousUserId == null) {
                // AllOf with a single index matches any entity that holds that one component. The
                // cast to the concrete Matcher type gives access to its componentNames member,
                // which is set on the next line.
                var matcher = (Entitas.Matcher<UserInfoEntity>)Entitas.Matcher<UserInfoEntity>.AllOf(UserInfoComponentsLookup.AnonymousUserId);
                // With names attached, the matcher can describe itself by component name, such as
                // "AnonymousUserId", rather than only by index 0.
                matcher.componentNames = UserInfoComponentsLookup.componentNames;
                _matcherAnonymousUserId = matcher;
            }

            // Every read after the first returns this same object rather than a new matcher.
            return _matcherAnonymousUserId;
        }
    }

    /// <summary>
    /// Same lazy pattern, keyed to index 1.
    /// </summary>
    public static Entitas.IMatcher<UserInfoEntity> AnyUserAvatarListener {
        get {
            if (_matcherAnyUserAvatarListener == null) {
                var matcher = (Entitas.Matcher<UserInfoEntity>)Entitas.Matcher<UserInfoEntity>.AllOf(UserInfoComponentsLookup.AnyUserAvatarListener);
                matcher.componentNames = UserInfoComponentsLookup.componentNames;
                _matcherAnyUserAvatarListener = matcher;
            }

            return _matcherAnyUserAvatarListener;
        }
    }

    public static Entitas.IMatcher<UserInfoEntity> AnyUserAvatarRemovedListener {
        get {
            if (_matcherAnyUserAvatarRemovedListener == null) {
                var matcher = (Entitas.Matcher<UserInfoEntity>)Entitas.Matcher<UserInfoEntity>.AllOf(UserInfoComponentsLookup.AnyUserAvatarRemovedListener);
                matcher.componentNames = UserInfoComponentsLookup.componentNames;
                _matcherAnyUserAvatarRemovedListener = matcher;
            }

            return _matcherAnyUserAvatarRemovedListener;
        }
    }

    public static Entitas.IMatcher<UserInfoEntity> AnyUserNameListener {
        get {
            if (_matcherAnyUserNameListener == null) {
                var matcher = (Entitas.Matcher<UserInfoEntity>)Entitas.Matcher<UserInfoEntity>.AllOf(UserInfoComponentsLookup.AnyUserNameListener);
                matcher.componentNames = UserInfoComponentsLookup.componentNames;
                _matcherAnyUserNameListener = matcher;
            }

            return _matcherAnyUserNameListener;
        }
    }

    public static Entitas.IMatcher<UserInfoEntity> AnyUserNameRemovedListener {
        get {
            if (_matcherAnyUserNameRemovedListener == null) {
                var matcher = (Entitas.Matcher<UserInfoEntity>)Entitas.Matcher<UserInfoEntity>.AllOf(UserInfoComponentsLookup.AnyUserNameRemovedListener);
                matcher.componentNames = UserInfoComponentsLookup.componentNames;
                _matcherAnyUserNameRemovedListener = matcher;
            }

            return _matcherAnyUserNameRemovedListener;
        }
    }

    /// <summary>
    /// DestroyDestroyedUserInfoSystem reads this matcher to build the group it empties on every
    /// cleanup pass.
    /// </summary>
    public static Entitas.IMatcher<UserInfoEntity> Destroyed {
        get {
            if (_matcherDestroyed == null) {
                var matcher = (Entitas.Matcher<UserInfoEntity>)Entitas.Matcher<UserInfoEntity>.AllOf(UserInfoComponentsLookup.Destroyed);
                matcher.componentNames = UserInfoComponentsLookup.componentNames;
                _matcherDestroyed = matcher;
            }

            return _matcherDestroyed;
        }
    }

    public static Entitas.IMatcher<UserInfoEntity> DoNotSave {
        get {
            if (_matcherDoNotSave == null) {
                var matcher = (Entitas.Matcher<UserInfoEntity>)Entitas.Matcher<UserInfoEntity>.AllOf(UserInfoComponentsLookup.DoNotSave);
                matcher.componentNames = UserInfoComponentsLookup.componentNames;
                _matcherDoNotSave = matcher;
            }

            return _matcherDoNotSave;
        }
    }

    public static Entitas.IMatcher<UserInfoEntity> UserAvatar {
        get {
            if (_matcherUserAvatar == null) {
                var matcher = (Entitas.Matcher<UserInfoEntity>)Entitas.Matcher<UserInfoEntity>.AllOf(UserInfoComponentsLookup.UserAvatar);
                matcher.componentNames = UserInfoComponentsLookup.componentNames;
                _matcherUserAvatar = matcher;
            }

            return _matcherUserAvatar;
        }
    }

    /// <summary>
    /// Keyed to index 8; entities match whenever they hold the UserId component.
    /// </summary>
    public static Entitas.IMatcher<UserInfoEntity> UserId {
        get {
            if (_matcherUserId == null) {
                var matcher = (Entitas.Matcher<UserInfoEntity>)Entitas.Matcher<UserInfoEntity>.AllOf(UserInfoComponentsLookup.UserId);
                matcher.componentNames = UserInfoComponentsLookup.componentNames;
                _matcherUserId = matcher;
            }

            return _matcherUserId;
        }
    }

    public static Entitas.IMatcher<UserInfoEntity> UserInfoDestroyedListener {
        get {
            if (_matcherUserInfoDestroyedListener == null) {
                var matcher = (Entitas.Matcher<UserInfoEntity>)Entitas.Matcher<UserInfoEntity>.AllOf(UserInfoComponentsLookup.UserInfoDestroyedListener);
                matcher.componentNames = UserInfoComponentsLookup.componentNames;
                _matcherUserInfoDestroyedListener = matcher;
            }

            return _matcherUserInfoDestroyedListener;
        }
    }

    /// <summary>
    /// Last per-component matcher, keyed to index 10, the highest index below TotalComponents.
    /// </summary>
    public static Entitas.IMatcher<UserInfoEntity> UserName {
        get {
            if (_matcherUserName == null) {
                var matcher = (Entitas.Matcher<UserInfoEntity>)Entitas.Matcher<UserInfoEntity>.AllOf(UserInfoComponentsLookup.UserName);
                matcher.componentNames = UserInfoComponentsLookup.componentNames;
                _matcherUserName = matcher;
            }

            return _matcherUserName;
        }
    }

    /// <summary>
    /// Builds a matcher from raw indices. For example, AllOf(UserInfoComponentsLookup.UserId,
    /// UserInfoComponentsLookup.UserName) matches only entities holding both components 8 and 10.
    /// Each call returns a new, uncached matcher with no component names attached.
    /// </summary>
    public static Entitas.IAllOfMatcher<UserInfoEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<UserInfoEntity>.AllOf(indices);
    }

    /// <summary>
    /// Combines existing matchers, such as the cached properties above, so that an entity must
    /// satisfy every one of them.
    /// </summary>
    public static Entitas.IAllOfMatcher<UserInfoEntity> AllOf(params Entitas.IMatcher<UserInfoEntity>[] matchers) {
        return Entitas.Matcher<UserInfoEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Matches entities holding at least one of the given indices. For example,
    /// AnyOf(UserInfoComponentsLookup.UserAvatar, UserInfoComponentsLookup.UserName) accepts an
    /// entity holding only component 7.
    /// </summary>
    public static Entitas.IAnyOfMatcher<UserInfoEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<UserInfoEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Accepts an entity if any one of the given matchers accepts it; like the other helpers, the
    /// result is not cached.
    /// </summary>
    public static Entitas.IAnyOfMatcher<UserInfoEntity> AnyOf(params Entitas.IMatcher<UserInfoEntity>[] matchers) {
        return Entitas.Matcher<UserInfoEntity>.AnyOf(matchers);
    }
}
