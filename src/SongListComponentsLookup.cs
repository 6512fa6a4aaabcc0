/// <summary>
/// Gives each SongList component its slot index. Constant i, componentNames[i] and
/// componentTypes[i] must describe the same component, so all three change together.
/// TotalComponents, 9, sizes each SongList entity's component array.
/// </summary>
public static class SongListComponentsLookup {

    /// <summary>
    /// Destroyed is index 0 here and 1 in the SongLib lookup, so SongList code must use this class
    /// and not SongLib's.
    /// </summary>
    public const int Destroyed = 0;
    public const int SongListCellType = 1;
    public const int SongListDestroyedListener = 2;
    public const int SongListItem = 3;
    public const int SongListTypeAll = 4;
    public const int SongListTypeClassical = 5;
    public const int SongListTypeCollection = 6;
    public const int SongListTypeLevel = 7;
    public const int SongListTypePaid = 8;

    public const int TotalComponents = 9;

    public static readonly string[] componentNames = {
        "Destroyed",
        "SongListCellType",
        "SongListDestroyedListener",
        "SongListItem",
        "SongListTypeAll",
        "SongListTypeClassical",
        "SongListTypeCollection",
        "SongListTypeLevel",
        "SongListTypePaid"
    };

    public static readonly System.Type[] componentTypes = {
        typeof(DestroyedComponent),
        typeof(SongListCellTypeComponent),
        typeof(SongListDestroyedListenerComponent),
        typeof(SongListItemComponent),
        typeof(SongListTypeAllComponent),
        typeof(SongListTypeClassicalComponent),
        typeof(SongListTypeCollectionComponent),
        typeof(SongListTypeLevelComponent),
        typeof(SongListTypePaidComponent)
    };
}
