/// <summary>
/// Component indices for the Input context. Each index must equal the position of its entry in
/// componentNames and componentTypes.
/// </summary>
public static class InputComponentsLookup {
    /// <summary>
    /// Indices run 0 to 7 in name order; the context and its entities address each component slot
    /// by these.
    /// </summary>
    public const int AdClosed = 0;
    public const int AdClosedListener = 1;
    public const int AdRewarded = 2;
    public const int AdRewardedListener = 3;
    public const int Destroyed = 4;
    public const int InputDestroyedListener = 5;
    public const int SongId = 6;
    public const int Touch = 7;

    /// <summary>
    /// One more than the highest index (7 + 1 = 8); the context sizes component storage with it.
    /// </summary>
    public const int TotalComponents = 8;

    /// <summary>
    /// Read by ContextInfo and by the matchers so names show in place of indices.
    /// </summary>
    public static readonly string[] componentNames = {
        "AdClosed",
        "AdClosedListener",
        "AdRewarded",
        "AdRewardedListener",
        "Destroyed",
        "InputDestroyedListener",
        "SongId",
        "Touch"
    };

    /// <summary>
    /// Same order as the names, so position 4 here, DestroyedComponent, pairs with Destroyed = 4.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(AdClosedComponent),
        typeof(AdClosedListenerComponent),
        typeof(AdRewardedComponent),
        typeof(AdRewardedListenerComponent),
        typeof(DestroyedComponent),
        typeof(InputDestroyedListenerComponent),
        typeof(SongIdComponent),
        typeof(TouchComponent)
    };
}
