/// <summary>
/// Maps each Asset component to a fixed integer index, and keeps its display name and System.Type
/// at that same index. The three tables are positional: DownloadStatus is 5, so componentNames[5]
/// is "DownloadStatus" and componentTypes[5] is DownloadStatusComponent.
/// </summary>
public static class AssetComponentsLookup {

    public const int AnyDownloadProgressListener = 0;
    public const int AnyDownloadStatusListener = 1;
    public const int AnyPatchVersionListener = 2;
    public const int AssetId = 3;
    public const int DownloadProgress = 4;
    public const int DownloadStatus = 5;
    public const int LocalVersion = 6;
    public const int PatchVersion = 7;
    public const int Path = 8;
    public const int RemoteVersion = 9;
    public const int Type = 10;

    /// <summary>
    /// Equals the length of both arrays (indices 0 to 10) and is passed to the context to size each
    /// entity's component storage.
    /// </summary>
    public const int TotalComponents = 11;

    public static readonly string[] componentNames = {
        "AnyDownloadProgressListener",
        "AnyDownloadStatusListener",
        "AnyPatchVersionListener",
        "AssetId",
        "DownloadProgress",
        "DownloadStatus",
        "LocalVersion",
        "PatchVersion",
        "Path",
        "RemoteVersion",
        "Type"
    };

    /// <summary>
    /// Adding, removing or reordering a component means shifting the constants and both arrays
    /// together, keeping each index, name and type aligned.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(AnyDownloadProgressListenerComponent),
        typeof(AnyDownloadStatusListenerComponent),
        typeof(AnyPatchVersionListenerComponent),
        typeof(AssetIdComponent),
        typeof(DownloadProgressComponent),
        typeof(DownloadStatusComponent),
        typeof(LocalVersionComponent),
        typeof(PatchVersionComponent),
        typeof(PathComponent),
        typeof(RemoteVersionComponent),
        typeof(TypeComponent)
    };
}
