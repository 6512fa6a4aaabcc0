/// <summary>
/// Provides matchers over AssetEntity: four pass-through AllOf/AnyOf factories and one cached
/// single-component matcher per Asset component index. Each property builds its matcher on first
/// read, calling AllOf with its AssetComponentsLookup index and attaching the shared componentNames
/// table. It then returns that same instance on every later read. The matcher-taking AllOf/AnyOf
/// overloads can combine these cached matchers.
/// </summary>
public sealed class AssetMatcher {

    /// <summary>
    /// One cache slot per component, null until the property of the same name is first read.
    /// </summary>
    static Entitas.IMatcher<AssetEntity> _matcherAnyDownloadProgressListener;
    static Entitas.IMatcher<AssetEntity> _matcherAnyDownloadStatusListener;
    static Entitas.IMatcher<AssetEntity> _matcherAnyPatchVersionListener;
    static Entitas.IMatcher<AssetEntity> _matcherAssetId;
    static Entitas.IMatcher<AssetEntity> _matcherDownloadProgress;
    static Entitas.IMatcher<AssetEntity> _matcherDownloadStatus;
    static Entitas.IMatcher<AssetEntity> _matcherLocalVersion;
    static Entitas.IMatcher<AssetEntity> _matcherPatchVersion;
    static Entitas.IMatcher<AssetEntity> _matcherPath;
    static Entitas.IMatcher<AssetEntity> _matcherRemoteVersion;
    static Entitas.IMatcher<AssetEntity> _matcherType;

    /// <summary>
    /// Builds a matcher that requires every listed index, e.g. AllOf(AssetComponentsLookup.Path,
    /// AssetComponentsLookup.Type); it makes a new matcher on each call and sets no componentNames
    /// here.
    /// </summary>
    public static Entitas.IAllOfMatcher<AssetEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<AssetEntity>.AllOf(indices);
    }

    /// <summary>
    /// The matcher overload, for combining cached matchers such as AssetMatcher.AssetId and
    /// AssetMatcher.LocalVersion.
    /// </summary>
    public static Entitas.IAllOfMatcher<AssetEntity> AllOf(params Entitas.IMatcher<AssetEntity>[] matchers) {
        return Entitas.Matcher<AssetEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Requires at least one of the listed indices; like AllOf, it builds a fresh matcher on each
    /// call.
    /// </summary>
    public static Entitas.IAnyOfMatcher<AssetEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<AssetEntity>.AnyOf(indices);
    }

    public static Entitas.IAnyOfMatcher<AssetEntity> AnyOf(params Entitas.IMatcher<AssetEntity>[] matchers) {
        return Entitas.Matcher<AssetEntity>.AnyOf(matchers);
    }

    /// <summary>
    /// Every property below follows this pattern: null check, build, cast, name, store. The null
    /// check makes later reads return the cached instance.
    /// </summary>
    public static Entitas.IMatcher<AssetEntity> AnyDownloadProgressListener {
        get {
            if (_matcherAnyDownloadProgressListener == null) {
                // The cast reaches the concrete Matcher type so its componentNames field can be
                // set.
                var matcher = (Entitas.Matcher<AssetEntity>)Entitas.Matcher<AssetEntity>.AllOf(AssetComponentsLookup.AnyDownloadProgressListener);
                // All cached matchers share the one componentNames array, which pairs indices 0 to
                // 10 with readable names.
                matcher.componentNames = AssetComponentsLookup.componentNames;
                _matcherAnyDownloadProgressListener = matcher;
            }

            // Every read after the first returns this same object.
            return _matcherAnyDownloadProgressListener;
        }
    }

    /// <summary>
    /// Matches entities that hold the status listener list at index 1.
    /// </summary>
    public static Entitas.IMatcher<AssetEntity> AnyDownloadStatusListener {
        get {
            if (_matcherAnyDownloadStatusListener == null) {
                var matcher = (Entitas.Matcher<AssetEntity>)Entitas.Matcher<AssetEntity>.AllOf(AssetComponentsLookup.AnyDownloadStatusListener);
                matcher.componentNames = AssetComponentsLookup.componentNames;
                _matcherAnyDownloadStatusListener = matcher;
            }

            return _matcherAnyDownloadStatusListener;
        }
    }

    /// <summary>
    /// Matches any entity that carries the AnyPatchVersionListener component, including one kept
    /// with an empty list.
    /// </summary>
    public static Entitas.IMatcher<AssetEntity> AnyPatchVersionListener {
        get {
            if (_matcherAnyPatchVersionListener == null) {
                var matcher = (Entitas.Matcher<AssetEntity>)Entitas.Matcher<AssetEntity>.AllOf(AssetComponentsLookup.AnyPatchVersionListener);
                matcher.componentNames = AssetComponentsLookup.componentNames;
                _matcherAnyPatchVersionListener = matcher;
            }

            return _matcherAnyPatchVersionListener;
        }
    }

    /// <summary>
    /// Matches on the presence of AssetId only; the string value is not inspected.
    /// </summary>
    public static Entitas.IMatcher<AssetEntity> AssetId {
        get {
            if (_matcherAssetId == null) {
                var matcher = (Entitas.Matcher<AssetEntity>)Entitas.Matcher<AssetEntity>.AllOf(AssetComponentsLookup.AssetId);
                matcher.componentNames = AssetComponentsLookup.componentNames;
                _matcherAssetId = matcher;
            }

            return _matcherAssetId;
        }
    }

    /// <summary>
    /// Matches entities that have a DownloadProgress component at all, whatever its float value.
    /// </summary>
    public static Entitas.IMatcher<AssetEntity> DownloadProgress {
        get {
            if (_matcherDownloadProgress == null) {
                var matcher = (Entitas.Matcher<AssetEntity>)Entitas.Matcher<AssetEntity>.AllOf(AssetComponentsLookup.DownloadProgress);
                matcher.componentNames = AssetComponentsLookup.componentNames;
                _matcherDownloadProgress = matcher;
            }

            return _matcherDownloadProgress;
        }
    }

    /// <summary>
    /// Matches on the presence of DownloadStatus only; selecting a particular Status needs a
    /// separate check on the value.
    /// </summary>
    public static Entitas.IMatcher<AssetEntity> DownloadStatus {
        get {
            if (_matcherDownloadStatus == null) {
                var matcher = (Entitas.Matcher<AssetEntity>)Entitas.Matcher<AssetEntity>.AllOf(AssetComponentsLookup.DownloadStatus);
                matcher.componentNames = AssetComponentsLookup.componentNames;
                _matcherDownloadStatus = matcher;
            }

            return _matcherDownloadStatus;
        }
    }

    /// <summary>
    /// Combine with RemoteVersion through AllOf to select entities that carry both versions.
    /// </summary>
    public static Entitas.IMatcher<AssetEntity> LocalVersion {
        get {
            if (_matcherLocalVersion == null) {
                var matcher = (Entitas.Matcher<AssetEntity>)Entitas.Matcher<AssetEntity>.AllOf(AssetComponentsLookup.LocalVersion);
                matcher.componentNames = AssetComponentsLookup.componentNames;
                _matcherLocalVersion = matcher;
            }

            return _matcherLocalVersion;
        }
    }

    /// <summary>
    /// Matches on the presence of PatchVersion (index 7).
    /// </summary>
    public static Entitas.IMatcher<AssetEntity> PatchVersion {
        get {
            if (_matcherPatchVersion == null) {
                var matcher = (Entitas.Matcher<AssetEntity>)Entitas.Matcher<AssetEntity>.AllOf(AssetComponentsLookup.PatchVersion);
                matcher.componentNames = AssetComponentsLookup.componentNames;
                _matcherPatchVersion = matcher;
            }

            return _matcherPatchVersion;
        }
    }

    /// <summary>
    /// Matches entities that carry a Path component; the string itself is not checked.
    /// </summary>
    public static Entitas.IMatcher<AssetEntity> Path {
        get {
            if (_matcherPath == null) {
                var matcher = (Entitas.Matcher<AssetEntity>)Entitas.Matcher<AssetEntity>.AllOf(AssetComponentsLookup.Path);
                matcher.componentNames = AssetComponentsLookup.componentNames;
                _matcherPath = matcher;
            }

            return _matcherPath;
        }
    }

    /// <summary>
    /// Built lazily like the rest, from index 9.
    /// </summary>
    public static Entitas.IMatcher<AssetEntity> RemoteVersion {
        get {
            if (_matcherRemoteVersion == null) {
                var matcher = (Entitas.Matcher<AssetEntity>)Entitas.Matcher<AssetEntity>.AllOf(AssetComponentsLookup.RemoteVersion);
                matcher.componentNames = AssetComponentsLookup.componentNames;
                _matcherRemoteVersion = matcher;
            }

            return _matcherRemoteVersion;
        }
    }

    /// <summary>
    /// Matches entities that have the string Type component at index 10.
    /// </summary>
    public static Entitas.IMatcher<AssetEntity> Type {
        get {
            if (_matcherType == null) {
                var matcher = (Entitas.Matcher<AssetEntity>)Entitas.Matcher<AssetEntity>.AllOf(AssetComponentsLookup.Type);
                matcher.componentNames = AssetComponentsLookup.componentNames;
                _matcherType = matcher;
            }

            return _matcherType;
        }
    }
}
