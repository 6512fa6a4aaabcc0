/// <summary>
/// Hands out matchers that select SongLib entities by component index, mostly for building groups
/// such as the Destroyed group used by the cleanup system. On first read, each named property
/// builds an all-of matcher for one index, attaches the lookup's component names so the matcher
/// prints readable names, and stores it in a static field. Later reads return that same instance.
/// The AllOf and AnyOf helpers pass straight through to Entitas and build a new matcher on every
/// call.
/// </summary>
public sealed class SongLibMatcher {

    /// <summary>
    /// One cache slot per component index. Each stays null until its property is first read and is
    /// never reset afterwards.
    /// </summary>
    static Entitas.IMatcher<SongLibEntity> _matcherAuthor;
    static Entitas.IMatcher<SongLibEntity> _matcherDestroyed;
    static Entitas.IMatcher<SongLibEntity> _matcherGuideKeys;
    static Entitas.IMatcher<SongLibEntity> _matcherJsonFileName;
    static Entitas.IMatcher<SongLibEntity> _matcherLevel;
    static Entitas.IMatcher<SongLibEntity> _matcherLife;
    static Entitas.IMatcher<SongLibEntity> _matcherMp3FileName;
    static Entitas.IMatcher<SongLibEntity> _matcherName;
    static Entitas.IMatcher<SongLibEntity> _matcherPicture;
    static Entitas.IMatcher<SongLibEntity> _matcherSongId;
    static Entitas.IMatcher<SongLibEntity> _matcherSongLibDestroyedListener;
    static Entitas.IMatcher<SongLibEntity> _matcherSongType;
    static Entitas.IMatcher<SongLibEntity> _matcherSpeed;
    static Entitas.IMatcher<SongLibEntity> _matcherStarsPercent;
    static Entitas.IMatcher<SongLibEntity> _matcherTrialUrl;
    static Entitas.IMatcher<SongLibEntity> _matcherYoutubeID;

    /// <summary>
    /// Index 0 (Author). Casting to the concrete Matcher type gives access to its componentNames
    /// field, which the returned interface type does not offer.
    /// </summary>
    public static Entitas.IMatcher<SongLibEntity> Author {
        get {
            // The null check means the matcher is built only once; every later read goes straight
            // to the cached field.
            if (_matcherAuthor == null) {
                var matcher = (Entitas.Matcher<SongLibEntity>)Entitas.Matcher<SongLibEntity>.AllOf(SongLibComponentsLookup.Author);
                matcher.componentNames = SongLibComponentsLookup.componentNames;
                _matcherAuthor = matcher;
            }

            return _matcherAuthor;
        }
    }

    /// <summary>
    /// Index 1 (Destroyed). DestroyDestroyedSongLibSystem asks the context for a group with this
    /// matcher, so it must keep matching only the Destroyed flag.
    /// </summary>
    public static Entitas.IMatcher<SongLibEntity> Destroyed {
        get {
            if (_matcherDestroyed == null) {
                var matcher = (Entitas.Matcher<SongLibEntity>)Entitas.Matcher<SongLibEntity>.AllOf(SongLibComponentsLookup.Destroyed);
                matcher.componentNames = SongLibComponentsLookup.componentNames;
                _matcherDestroyed = matcher;
            }

            return _matcherDestroyed;
        }
    }

    /// <summary>
    /// Index 2 (GuideKeys). It is built and cached in the same way as Author.
    /// </summary>
    public static Entitas.IMatcher<SongLibEntity> GuideKeys {
        get {
            if (_matcherGuideKeys == null) {
                var matcher = (Entitas.Matcher<SongLibEntity>)Entitas.Matcher<SongLibEntity>.AllOf(SongLibComponentsLookup.GuideKeys);
                matcher.componentNames = SongLibComponentsLookup.componentNames;
                _matcherGuideKeys = matcher;
            }

            return _matcherGuideKeys;
        }
    }

    /// <summary>
    /// Index 3 (JsonFileName). It matches any entity that holds that component, whatever its value.
    /// </summary>
    public static Entitas.IMatcher<SongLibEntity> JsonFileName {
        get {
            if (_matcherJsonFileName == null) {
                var matcher = (Entitas.Matcher<SongLibEntity>)Entitas.Matcher<SongLibEntity>.AllOf(SongLibComponentsLookup.JsonFileName);
                matcher.componentNames = SongLibComponentsLookup.componentNames;
                _matcherJsonFileName = matcher;
            }

            return _matcherJsonFileName;
        }
    }

    /// <summary>
    /// Index 4 (Level). The cached instance is returned by every read, so groups built from it in
    /// different places share one matcher.
    /// </summary>
    public static Entitas.IMatcher<SongLibEntity> Level {
        get {
            if (_matcherLevel == null) {
                var matcher = (Entitas.Matcher<SongLibEntity>)Entitas.Matcher<SongLibEntity>.AllOf(SongLibComponentsLookup.Level);
                matcher.componentNames = SongLibComponentsLookup.componentNames;
                _matcherLevel = matcher;
            }

            return _matcherLevel;
        }
    }

    /// <summary>
    /// Index 5 (Life). It is built on first read and kept for the life of the program.
    /// </summary>
    public static Entitas.IMatcher<SongLibEntity> Life {
        get {
            if (_matcherLife == null) {
                var matcher = (Entitas.Matcher<SongLibEntity>)Entitas.Matcher<SongLibEntity>.AllOf(SongLibComponentsLookup.Life);
                matcher.componentNames = SongLibComponentsLookup.componentNames;
                _matcherLife = matcher;
            }

            return _matcherLife;
        }
    }

    /// <summary>
    /// Index 6 (Mp3FileName). It matches on component presence only.
    /// </summary>
    public static Entitas.IMatcher<SongLibEntity> Mp3FileName {
        get {
            if (_matcherMp3FileName == null) {
                var matcher = (Entitas.Matcher<SongLibEntity>)Entitas.Matcher<SongLibEntity>.AllOf(SongLibComponentsLookup.Mp3FileName);
                matcher.componentNames = SongLibComponentsLookup.componentNames;
                _matcherMp3FileName = matcher;
            }

            return _matcherMp3FileName;
        }
    }

    /// <summary>
    /// Index 7 (Name). componentNames lets the matcher print "Name" rather than the bare index 7.
    /// </summary>
    public static Entitas.IMatcher<SongLibEntity> Name {
        get {
            if (_matcherName == null) {
                var matcher = (Entitas.Matcher<SongLibEntity>)Entitas.Matcher<SongLibEntity>.AllOf(SongLibComponentsLookup.Name);
                matcher.componentNames = SongLibComponentsLookup.componentNames;
                _matcherName = matcher;
            }

            return _matcherName;
        }
    }

    /// <summary>
    /// Index 8 (Picture). It is built and cached in the same way as the others.
    /// </summary>
    public static Entitas.IMatcher<SongLibEntity> Picture {
        get {
            if (_matcherPicture == null) {
                var matcher = (Entitas.Matcher<SongLibEntity>)Entitas.Matcher<SongLibEntity>.AllOf(SongLibComponentsLookup.Picture);
                matcher.componentNames = SongLibComponentsLookup.componentNames;
                _matcherPicture = matcher;
            }

            return _matcherPicture;
        }
    }

    /// <summary>
    /// Index 9 (SongId). It is a single-index all-of matcher, like every named property here.
    /// </summary>
    public static Entitas.IMatcher<SongLibEntity> SongId {
        get {
            if (_matcherSongId == null) {
                var matcher = (Entitas.Matcher<SongLibEntity>)Entitas.Matcher<SongLibEntity>.AllOf(SongLibComponentsLookup.SongId);
                matcher.componentNames = SongLibComponentsLookup.componentNames;
                _matcherSongId = matcher;
            }

            return _matcherSongId;
        }
    }

    /// <summary>
    /// Index 10 (SongLibDestroyedListener). It selects entities that have a listener list attached.
    /// </summary>
    public static Entitas.IMatcher<SongLibEntity> SongLibDestroyedListener {
        get {
            if (_matcherSongLibDestroyedListener == null) {
                var matcher = (Entitas.Matcher<SongLibEntity>)Entitas.Matcher<SongLibEntity>.AllOf(SongLibComponentsLookup.SongLibDestroyedListener);
                matcher.componentNames = SongLibComponentsLookup.componentNames;
                _matcherSongLibDestroyedListener = matcher;
            }

            return _matcherSongLibDestroyedListener;
        }
    }

    /// <summary>
    /// Index 11 (SongType). It is cached after the first read.
    /// </summary>
    public static Entitas.IMatcher<SongLibEntity> SongType {
        get {
            if (_matcherSongType == null) {
                var matcher = (Entitas.Matcher<SongLibEntity>)Entitas.Matcher<SongLibEntity>.AllOf(SongLibComponentsLookup.SongType);
                matcher.componentNames = SongLibComponentsLookup.componentNames;
                _matcherSongType = matcher;
            }

            return _matcherSongType;
        }
    }

    /// <summary>
    /// Index 12 (Speed). It matches on presence of the component, not on its value.
    /// </summary>
    public static Entitas.IMatcher<SongLibEntity> Speed {
        get {
            if (_matcherSpeed == null) {
                var matcher = (Entitas.Matcher<SongLibEntity>)Entitas.Matcher<SongLibEntity>.AllOf(SongLibComponentsLookup.Speed);
                matcher.componentNames = SongLibComponentsLookup.componentNames;
                _matcherSpeed = matcher;
            }

            return _matcherSpeed;
        }
    }

    /// <summary>
    /// Index 13 (StarsPercent). It is built once and returned thereafter.
    /// </summary>
    public static Entitas.IMatcher<SongLibEntity> StarsPercent {
        get {
            if (_matcherStarsPercent == null) {
                var matcher = (Entitas.Matcher<SongLibEntity>)Entitas.Matcher<SongLibEntity>.AllOf(SongLibComponentsLookup.StarsPercent);
                matcher.componentNames = SongLibComponentsLookup.componentNames;
                _matcherStarsPercent = matcher;
            }

            return _matcherStarsPercent;
        }
    }

    /// <summary>
    /// Index 14 (TrialUrl). It is built and cached in the same way as Author.
    /// </summary>
    public static Entitas.IMatcher<SongLibEntity> TrialUrl {
        get {
            if (_matcherTrialUrl == null) {
                var matcher = (Entitas.Matcher<SongLibEntity>)Entitas.Matcher<SongLibEntity>.AllOf(SongLibComponentsLookup.TrialUrl);
                matcher.componentNames = SongLibComponentsLookup.componentNames;
                _matcherTrialUrl = matcher;
            }

            return _matcherTrialUrl;
        }
    }

    /// <summary>
    /// Index 15 (YoutubeID), the last slot, one below TotalComponents.
    /// </summary>
    public static Entitas.IMatcher<SongLibEntity> YoutubeID {
        get {
            if (_matcherYoutubeID == null) {
                var matcher = (Entitas.Matcher<SongLibEntity>)Entitas.Matcher<SongLibEntity>.AllOf(SongLibComponentsLookup.YoutubeID);
                matcher.componentNames = SongLibComponentsLookup.componentNames;
                _matcherYoutubeID = matcher;
            }

            return _matcherYoutubeID;
        }
    }

    /// <summary>
    /// Builds an all-of matcher from raw indices. For example, AllOf(SongLibComponentsLookup.Name,
    /// SongLibComponentsLookup.SongId) matches entities that hold both 7 and 9. The result is not
    /// cached and gets no component names.
    /// </summary>
    public static Entitas.IAllOfMatcher<SongLibEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<SongLibEntity>.AllOf(indices);
    }

    /// <summary>
    /// All-of counterpart that takes matchers, meant for combining the named properties, such as
    /// AllOf(SongLibMatcher.Name, SongLibMatcher.SongId). A new instance is built on each call.
    /// </summary>
    public static Entitas.IAllOfMatcher<SongLibEntity> AllOf(params Entitas.IMatcher<SongLibEntity>[] matchers) {
        return Entitas.Matcher<SongLibEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Builds an any-of matcher from raw indices. An entity matches if it holds at least one of
    /// them, so AnyOf(SongType, Speed) matches an entity that has only Speed.
    /// </summary>
    public static Entitas.IAnyOfMatcher<SongLibEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<SongLibEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Any-of counterpart that takes the named matchers, such as AnyOf(SongLibMatcher.Level,
    /// SongLibMatcher.Speed). A new instance is built on each call.
    /// </summary>
    public static Entitas.IAnyOfMatcher<SongLibEntity> AnyOf(params Entitas.IMatcher<SongLibEntity>[] matchers) {
        return Entitas.Matcher<SongLibEntity>.AnyOf(matchers);
    }
}
