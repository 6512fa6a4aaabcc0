/// <summary>
/// Gives each SongLib component a fixed slot index, used by the context, the entities and the
/// matchers. Constant i, componentNames[i] and componentTypes[i] must describe the same component;
/// for example, 7 pairs with "Name" and typeof(NameComponent). TotalComponents, 16, sets how many
/// slots each entity has, so adding a component means appending to all three and raising it.
/// </summary>
public static class SongLibComponentsLookup {

    public const int Author = 0;
    /// <summary>
    /// DestroyedComponent is index 1 here but index 0 in SongListComponentsLookup, because indices
    /// belong to each context.
    /// </summary>
    public const int Destroyed = 1;
    public const int GuideKeys = 2;
    public const int JsonFileName = 3;
    public const int Level = 4;
    public const int Life = 5;
    public const int Mp3FileName = 6;
    public const int Name = 7;
    public const int Picture = 8;
    public const int SongId = 9;
    public const int SongLibDestroyedListener = 10;
    public const int SongType = 11;
    public const int Speed = 12;
    public const int StarsPercent = 13;
    public const int TrialUrl = 14;
    public const int YoutubeID = 15;

    public const int TotalComponents = 16;

    public static readonly string[] componentNames = {
        "Author",
        "Destroyed",
        "GuideKeys",
        "JsonFileName",
        "Level",
        "Life",
        "Mp3FileName",
        "Name",
        "Picture",
        "SongId",
        "SongLibDestroyedListener",
        "SongType",
        "Speed",
        "StarsPercent",
        "TrialUrl",
        "YoutubeID"
    };

    public static readonly System.Type[] componentTypes = {
        typeof(AuthorComponent),
        typeof(DestroyedComponent),
        typeof(GuideKeysComponent),
        typeof(JsonFileNameComponent),
        typeof(LevelComponent),
        typeof(LifeComponent),
        typeof(Mp3FileNameComponent),
        typeof(NameComponent),
        typeof(PictureComponent),
        typeof(SongIdComponent),
        typeof(SongLibDestroyedListenerComponent),
        typeof(SongTypeComponent),
        typeof(SpeedComponent),
        typeof(StarsPercentComponent),
        typeof(TrialUrlComponent),
        typeof(YoutubeIDComponent)
    };
}
