/// <summary>
/// Maps each UserInfo component to a fixed integer index from 0 to 10, and keeps name and type
/// arrays ordered by that index. Matchers and entities address components by these indices. An
/// index constant, its entry in componentNames and its entry in componentTypes must therefore sit
/// at the same position.
/// </summary>
public static class UserInfoComponentsLookup {

    public const int AnonymousUserId = 0;
    public const int AnyUserAvatarListener = 1;
    public const int AnyUserAvatarRemovedListener = 2;
    public const int AnyUserNameListener = 3;
    public const int AnyUserNameRemovedListener = 4;
    public const int Destroyed = 5;
    public const int DoNotSave = 6;
    public const int UserAvatar = 7;
    public const int UserId = 8;
    public const int UserInfoDestroyedListener = 9;
    public const int UserName = 10;

    /// <summary>
    /// One past the highest index above; each array below holds exactly this many entries.
    /// </summary>
    public const int TotalComponents = 11;

    /// <summary>
    /// Entry n names the component whose constant is n, for example "Destroyed" at position 5.
    /// </summary>
    public static readonly string[] componentNames = {
        "AnonymousUserId",
        "AnyUserAvatarListener",
        "AnyUserAvatarRemovedListener",
        "AnyUserNameListener",
        "AnyUserNameRemovedListener",
        "Destroyed",
        "DoNotSave",
        "UserAvatar",
        "UserId",
        "UserInfoDestroyedListener",
        "UserName"
    };

    public static readonly System.Type[] componentTypes = {
        typeof(AnonymousUserIdComponent),
        typeof(AnyUserAvatarListenerComponent),
        typeof(AnyUserAvatarRemovedListenerComponent),
        typeof(AnyUserNameListenerComponent),
        typeof(AnyUserNameRemovedListenerComponent),
        typeof(DestroyedComponent),
        typeof(DoNotSaveComponent),
        typeof(UserAvatarComponent),
        typeof(UserIdComponent),
        typeof(UserInfoDestroyedListenerComponent),
        typeof(UserNameComponent)
    };
}
