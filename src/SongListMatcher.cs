/// <summary>
/// Hands out matchers that select SongList entities by component index, used to ask the context for
/// groups such as the Destroyed group cleared during cleanup. On first read, each named property
/// builds a single-index all-of matcher, attaches the lookup's names so it prints readable text,
/// and caches it in a static field. The AllOf and AnyOf helpers forward to Entitas and build a new
/// matcher on every call.
/// </summary>
public sealed class SongListMatcher {

    /// <summary>
    /// Cache slots that stay null until first read and are never reset afterwards.
    /// </summary>
    static Entitas.IMatcher<SongListEntity> _matcherDestroyed;
    static Entitas.IMatcher<SongListEntity> _matcherSongListCellType;
    static Entitas.IMatcher<SongListEntity> _matcherSongListDestroyedListener;
    static Entitas.IMatcher<SongListEntity> _matcherSongListItem;
    static Entitas.IMatcher<SongListEntity> _matcherSongListTypeAll;
    static Entitas.IMatcher<SongListEntity> _matcherSongListTypeClassical;
    static Entitas.IMatcher<SongListEntity> _matcherSongListTypeCollection;
    static Entitas.IMatcher<SongListEntity> _matcherSongListTypeLevel;
    static Entitas.IMatcher<SongListEntity> _matcherSongListTypePaid;

    /// <summary>
    /// Index 0 (Destroyed). DestroyDestroyedSongListSystem builds its group from this matcher.
    /// </summary>
    public static Entitas.IMatcher<SongListEntity> Destroyed {
        get {
            if (_matcherDestroyed == null) {
                var matcher = (Entitas.Matcher<SongListEntity>)Entitas.Matcher<SongListEntity>.AllOf(SongListComponentsLookup.Destroyed);
                matcher.componentNames = SongListComponentsLookup.componentNames;
                _matcherDestroyed = matcher;
            }

            return _matcherDestroyed;
        }
    }

    /// <summary>
    /// Index 1 (SongListCellType). It is built once, and casting to the concrete type gives access
    /// to componentNames.
    /// </summary>
    public static Entitas.IMatcher<SongListEntity> SongListCellType {
        get {
            if (_matcherSongListCellType == null) {
                var matcher = (Entitas.Matcher<SongListEntity>)Entitas.Matcher<SongListEntity>.AllOf(SongListComponentsLookup.SongListCellType);
                matcher.componentNames = SongListComponentsLookup.componentNames;
                _matcherSongListCellType = matcher;
            }

            return _matcherSongListCellType;
        }
    }

    /// <summary>
    /// Index 2 (SongListDestroyedListener). It matches entities that have a listener list attached.
    /// </summary>
    public static Entitas.IMatcher<SongListEntity> SongListDestroyedListener {
        get {
            if (_matcherSongListDestroyedListener == null) {
                var matcher = (Entitas.Matcher<SongListEntity>)Entitas.Matcher<SongListEntity>.AllOf(SongListComponentsLookup.SongListDestroyedListener);
                matcher.componentNames = SongListComponentsLookup.componentNames;
                _matcherSongListDestroyedListener = matcher;
            }

            return _matcherSongListDestroyedListener;
        }
    }

    /// <summary>
    /// Index 3 (SongListItem). It matches on presence of the component, not on its values.
    /// </summary>
    public static Entitas.IMatcher<SongListEntity> SongListItem {
        get {
            if (_matcherSongListItem == null) {
                var matcher = (Entitas.Matcher<SongListEntity>)Entitas.Matcher<SongListEntity>.AllOf(SongListComponentsLookup.SongListItem);
                matcher.componentNames = SongListComponentsLookup.componentNames;
                _matcherSongListItem = matcher;
            }

            return _matcherSongListItem;
        }
    }

    /// <summary>
    /// Index 4 (SongListTypeAll flag). It is cached after the first read.
    /// </summary>
    public static Entitas.IMatcher<SongListEntity> SongListTypeAll {
        get {
            if (_matcherSongListTypeAll == null) {
                var matcher = (Entitas.Matcher<SongListEntity>)Entitas.Matcher<SongListEntity>.AllOf(SongListComponentsLookup.SongListTypeAll);
                matcher.componentNames = SongListComponentsLookup.componentNames;
                _matcherSongListTypeAll = matcher;
            }

            return _matcherSongListTypeAll;
        }
    }

    /// <summary>
    /// Index 5 (SongListTypeClassical flag). It is built and cached in the same way as the others.
    /// </summary>
    public static Entitas.IMatcher<SongListEntity> SongListTypeClassical {
        get {
            if (_matcherSongListTypeClassical == null) {
                var matcher = (Entitas.Matcher<SongListEntity>)Entitas.Matcher<SongListEntity>.AllOf(SongListComponentsLookup.SongListTypeClassical);
                matcher.componentNames = SongListComponentsLookup.componentNames;
                _matcherSongListTypeClassical = matcher;
            }

            return _matcherSongListTypeClassical;
        }
    }

    /// <summary>
    /// Index 6 (SongListTypeCollection flag). Every read returns the same instance.
    /// </summary>
    public static Entitas.IMatcher<SongListEntity> SongListTypeCollection {
        get {
            if (_matcherSongListTypeCollection == null) {
                var matcher = (Entitas.Matcher<SongListEntity>)Entitas.Matcher<SongListEntity>.AllOf(SongListComponentsLookup.SongListTypeCollection);
                matcher.componentNames = SongListComponentsLookup.componentNames;
                _matcherSongListTypeCollection = matcher;
            }

            return _matcherSongListTypeCollection;
        }
    }

    /// <summary>
    /// Index 7 (SongListTypeLevel flag). It is built once.
    /// </summary>
    public static Entitas.IMatcher<SongListEntity> SongListTypeLevel {
        get {
            if (_matcherSongListTypeLevel == null) {
                var matcher = (Entitas.Matcher<SongListEntity>)Entitas.Matcher<SongListEntity>.AllOf(SongListComponentsLookup.SongListTypeLevel);
                matcher.componentNames = SongListComponentsLookup.componentNames;
                _matcherSongListTypeLevel = matcher;
            }

            return _matcherSongListTypeLevel;
        }
    }

    /// <summary>
    /// Index 8 (SongListTypePaid flag), the last slot.
    /// </summary>
    public static Entitas.IMatcher<SongListEntity> SongListTypePaid {
        get {
            if (_matcherSongListTypePaid == null) {
                var matcher = (Entitas.Matcher<SongListEntity>)Entitas.Matcher<SongListEntity>.AllOf(SongListComponentsLookup.SongListTypePaid);
                matcher.componentNames = SongListComponentsLookup.componentNames;
                _matcherSongListTypePaid = matcher;
            }

            return _matcherSongListTypePaid;
        }
    }

    /// <summary>
    /// All-of matcher from raw indices. It is not cached and gets no component names.
    /// </summary>
    public static Entitas.IAllOfMatcher<SongListEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<SongListEntity>.AllOf(indices);
    }

    /// <summary>
    /// All-of over named matchers; for example, AllOf(SongListItem, SongListTypePaid) matches paid
    /// items only.
    /// </summary>
    public static Entitas.IAllOfMatcher<SongListEntity> AllOf(params Entitas.IMatcher<SongListEntity>[] matchers) {
        return Entitas.Matcher<SongListEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Any-of matcher from raw indices, which matches entities that hold at least one of them.
    /// </summary>
    public static Entitas.IAnyOfMatcher<SongListEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<SongListEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Any-of over named matchers; for example, AnyOf(SongListTypeAll, SongListTypeLevel) matches
    /// entities that have either flag.
    /// </summary>
    public static Entitas.IAnyOfMatcher<SongListEntity> AnyOf(params Entitas.IMatcher<SongListEntity>[] matchers) {
        return Entitas.Matcher<SongListEntity>.AnyOf(matchers);
    }
}
