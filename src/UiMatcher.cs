/// <summary>
/// Hands out cached Entitas matchers, each selecting the UiEntity instances that hold one
/// particular component, identified only by an integer index. Every property follows the same
/// pattern: on first read it builds an all-of matcher over a single index, attaches
/// UiComponentsLookup.componentNames to it, stores it in a static field and returns that same
/// instance on every later read. The index passed to AllOf is the only thing tying a property to
/// its component, so it must stay in step with the position of that component's name in
/// UiComponentsLookup.componentNames. The four static AllOf and AnyOf helpers at the end forward to
/// Entitas.Matcher&lt;UiEntity&gt; for multi-component queries, built either from raw indices or by
/// combining the single-index properties.
/// </summary>
public sealed class UiMatcher {

    /// <summary>
    /// Stays null until AnyCurrentLangListener is first read; from then on it holds the one shared
    /// matcher for index 0. The same null-then-cache rule applies to every _matcher field below.
    /// </summary>
    static Entitas.IMatcher<UiEntity> _matcherAnyCurrentLangListener;

    public static Entitas.IMatcher<UiEntity> AnyCurrentLangListener {
        get {
            // The null test is the only guard, so the first read builds the matcher and every
            // later read goes straight to the return. Nothing in this class ever sets the field
            // back to null.
            if (_matcherAnyCurrentLangListener == null) {
                // AllOf is declared to return an interface; the cast to the concrete
                // Matcher<UiEntity> is needed because componentNames is set on the class on the
                // next line. With the single index 0, an entity matches exactly when it carries
                // the component stored at slot 0.
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(0);
                // Attaching the lookup's name array lets the matcher report component names
                // instead of bare numbers when it is described; for example, index 0 maps to
                // componentNames[0]. The index therefore has to be a valid position in that array.
                matcher.componentNames = UiComponentsLookup.componentNames;
                // Only the finished, named matcher is stored, so no caller ever receives one whose
                // componentNames is unset.
                _matcherAnyCurrentLangListener = matcher;
            }

            // Repeated reads return the same reference, so code that compares or keeps matchers
            // sees one object per component rather than a new allocation on each read.
            return _matcherAnyCurrentLangListener;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherAnyMainSongListUpdateListener;

    public static Entitas.IMatcher<UiEntity> AnyMainSongListUpdateListener {
        get {
            if (_matcherAnyMainSongListUpdateListener == null) {
                // Index 1 is a different slot from MainSongListUpdate's index 11. This matcher
                // therefore selects entities holding the listener component whether or not they
                // also hold the update component, and the reverse holds for MainSongListUpdate.
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(1);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherAnyMainSongListUpdateListener = matcher;
            }

            return _matcherAnyMainSongListUpdateListener;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherAsset;

    public static Entitas.IMatcher<UiEntity> Asset {
        get {
            if (_matcherAsset == null) {
                // Index 2 is separate from UiAnyAssetListener's index 25 further down, so entities
                // carrying an asset listener are not picked up by this matcher unless they also
                // hold the asset component itself.
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(2);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherAsset = matcher;
            }

            return _matcherAsset;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherBattleGuideTips;

    public static Entitas.IMatcher<UiEntity> BattleGuideTips {
        get {
            if (_matcherBattleGuideTips == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(3);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherBattleGuideTips = matcher;
            }

            return _matcherBattleGuideTips;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherChildren;

    public static Entitas.IMatcher<UiEntity> Children {
        get {
            if (_matcherChildren == null) {
                // Children uses index 4 and Parent uses index 16. The two matchers are
                // independent: an entity carrying both components matches each of them, and
                // matching one says nothing about the other.
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(4);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherChildren = matcher;
            }

            return _matcherChildren;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherCurrentLang;

    public static Entitas.IMatcher<UiEntity> CurrentLang {
        get {
            if (_matcherCurrentLang == null) {
                // Index 5 differs from AnyCurrentLangListener's index 0, so an entity holding only
                // the listener does not match here.
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(5);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherCurrentLang = matcher;
            }

            return _matcherCurrentLang;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherDestroyed;

    public static Entitas.IMatcher<UiEntity> Destroyed {
        get {
            if (_matcherDestroyed == null) {
                // Index 6 is distinct from UiDestroyedListener's 26; an entity marked with this
                // component matches only this matcher unless it also carries the listener.
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(6);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherDestroyed = matcher;
            }

            return _matcherDestroyed;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherFlyCoins;

    public static Entitas.IMatcher<UiEntity> FlyCoins {
        get {
            if (_matcherFlyCoins == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(7);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherFlyCoins = matcher;
            }

            return _matcherFlyCoins;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherFlyStars;

    public static Entitas.IMatcher<UiEntity> FlyStars {
        get {
            if (_matcherFlyStars == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(8);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherFlyStars = matcher;
            }

            return _matcherFlyStars;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherId;

    public static Entitas.IMatcher<UiEntity> Id {
        get {
            if (_matcherId == null) {
                // Index 9; like every property here, it requires only this one component and
                // places no condition on any other.
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(9);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherId = matcher;
            }

            return _matcherId;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherLoadingInfo;

    public static Entitas.IMatcher<UiEntity> LoadingInfo {
        get {
            if (_matcherLoadingInfo == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(10);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherLoadingInfo = matcher;
            }

            return _matcherLoadingInfo;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherMainSongListUpdate;

    public static Entitas.IMatcher<UiEntity> MainSongListUpdate {
        get {
            if (_matcherMainSongListUpdate == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(11);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherMainSongListUpdate = matcher;
            }

            return _matcherMainSongListUpdate;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherMessage;

    public static Entitas.IMatcher<UiEntity> Message {
        get {
            if (_matcherMessage == null) {
                // Message takes 12 and MessageListener the next slot, 13. An entity needs the
                // exact component for each matcher, so a listener entity without a message
                // component is not returned by this one.
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(12);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherMessage = matcher;
            }

            return _matcherMessage;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherMessageListener;

    public static Entitas.IMatcher<UiEntity> MessageListener {
        get {
            if (_matcherMessageListener == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(13);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherMessageListener = matcher;
            }

            return _matcherMessageListener;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherMsgBox;

    public static Entitas.IMatcher<UiEntity> MsgBox {
        get {
            if (_matcherMsgBox == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(14);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherMsgBox = matcher;
            }

            return _matcherMsgBox;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherNewSongs;

    public static Entitas.IMatcher<UiEntity> NewSongs {
        get {
            if (_matcherNewSongs == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(15);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherNewSongs = matcher;
            }

            return _matcherNewSongs;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherParent;

    public static Entitas.IMatcher<UiEntity> Parent {
        get {
            if (_matcherParent == null) {
                // Index 16 pairs with Children's 4 only by name. Combining them needs an explicit
                // AllOf or AnyOf call from the helpers below.
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(16);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherParent = matcher;
            }

            return _matcherParent;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherPurchaseSongInfo;

    public static Entitas.IMatcher<UiEntity> PurchaseSongInfo {
        get {
            if (_matcherPurchaseSongInfo == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(17);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherPurchaseSongInfo = matcher;
            }

            return _matcherPurchaseSongInfo;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherRefreshCoin;

    public static Entitas.IMatcher<UiEntity> RefreshCoin {
        get {
            if (_matcherRefreshCoin == null) {
                // RefreshCoin (18), RefreshCollectionList (19) and RefreshEnergy (20) sit on
                // consecutive indices, and each gets its own cached matcher.
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(18);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherRefreshCoin = matcher;
            }

            return _matcherRefreshCoin;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherRefreshCollectionList;

    public static Entitas.IMatcher<UiEntity> RefreshCollectionList {
        get {
            if (_matcherRefreshCollectionList == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(19);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherRefreshCollectionList = matcher;
            }

            return _matcherRefreshCollectionList;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherRefreshEnergy;

    public static Entitas.IMatcher<UiEntity> RefreshEnergy {
        get {
            if (_matcherRefreshEnergy == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(20);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherRefreshEnergy = matcher;
            }

            return _matcherRefreshEnergy;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherSongRankListItem;

    public static Entitas.IMatcher<UiEntity> SongRankListItem {
        get {
            if (_matcherSongRankListItem == null) {
                // SongRankListItem uses 21 and SongRankSong uses 22. Each is a single-component
                // match, so an entity that has both components satisfies either query.
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(21);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherSongRankListItem = matcher;
            }

            return _matcherSongRankListItem;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherSongRankSong;

    public static Entitas.IMatcher<UiEntity> SongRankSong {
        get {
            if (_matcherSongRankSong == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(22);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherSongRankSong = matcher;
            }

            return _matcherSongRankSong;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherSortOrder;

    public static Entitas.IMatcher<UiEntity> SortOrder {
        get {
            if (_matcherSortOrder == null) {
                // SortOrder takes 23 and SortOrderListener the next index, 24. 24 is also the last
                // index declared in file order before the jump to 30 below.
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(23);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherSortOrder = matcher;
            }

            return _matcherSortOrder;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherSortOrderListener;

    public static Entitas.IMatcher<UiEntity> SortOrderListener {
        get {
            if (_matcherSortOrderListener == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(24);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherSortOrderListener = matcher;
            }

            return _matcherSortOrderListener;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherUIRoot;

    /// <summary>
    /// Property order here does not follow index order. UIRoot, UITrigger and UIType take 30 to 32,
    /// while the Ui-prefixed properties after them take 25 to 29 and then 33 and 34. When adding or
    /// moving a property, take its index from the lookup rather than from its position in this
    /// file.
    /// </summary>
    public static Entitas.IMatcher<UiEntity> UIRoot {
        get {
            if (_matcherUIRoot == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(30);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherUIRoot = matcher;
            }

            return _matcherUIRoot;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherUITrigger;

    public static Entitas.IMatcher<UiEntity> UITrigger {
        get {
            if (_matcherUITrigger == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(31);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherUITrigger = matcher;
            }

            return _matcherUITrigger;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherUIType;

    public static Entitas.IMatcher<UiEntity> UIType {
        get {
            if (_matcherUIType == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(32);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherUIType = matcher;
            }

            return _matcherUIType;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherUiAnyAssetListener;

    public static Entitas.IMatcher<UiEntity> UiAnyAssetListener {
        get {
            if (_matcherUiAnyAssetListener == null) {
                // Index 25 continues the run that SortOrderListener stopped at 24, even though
                // this property is declared after UIType's 32.
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(25);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherUiAnyAssetListener = matcher;
            }

            return _matcherUiAnyAssetListener;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherUiDestroyedListener;

    public static Entitas.IMatcher<UiEntity> UiDestroyedListener {
        get {
            if (_matcherUiDestroyedListener == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(26);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherUiDestroyedListener = matcher;
            }

            return _matcherUiDestroyedListener;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherUiParameter;

    public static Entitas.IMatcher<UiEntity> UiParameter {
        get {
            if (_matcherUiParameter == null) {
                // Index 27 sits between UiDestroyedListener's 26 and UiParentListener's 28. Taken
                // together, the 37 properties use each index from 0 to 36 exactly once.
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(27);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherUiParameter = matcher;
            }

            return _matcherUiParameter;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherUiParentListener;

    public static Entitas.IMatcher<UiEntity> UiParentListener {
        get {
            if (_matcherUiParentListener == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(28);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherUiParentListener = matcher;
            }

            return _matcherUiParentListener;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherUiParentRemovedListener;

    public static Entitas.IMatcher<UiEntity> UiParentRemovedListener {
        get {
            if (_matcherUiParentRemovedListener == null) {
                // Index 29 closes the 25 to 29 run; the next property resumes after UIType's 32.
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(29);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherUiParentRemovedListener = matcher;
            }

            return _matcherUiParentRemovedListener;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherUiVisibleListener;

    public static Entitas.IMatcher<UiEntity> UiVisibleListener {
        get {
            if (_matcherUiVisibleListener == null) {
                // Indices 33 and 34 follow UIType's 32, so the visible-listener pair sits after
                // the UI-prefixed block in index order as well as in file order.
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(33);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherUiVisibleListener = matcher;
            }

            return _matcherUiVisibleListener;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherUiVisibleRemovedListener;

    public static Entitas.IMatcher<UiEntity> UiVisibleRemovedListener {
        get {
            if (_matcherUiVisibleRemovedListener == null) {
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(34);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherUiVisibleRemovedListener = matcher;
            }

            return _matcherUiVisibleRemovedListener;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherView;

    public static Entitas.IMatcher<UiEntity> View {
        get {
            if (_matcherView == null) {
                // Index 35; View and Visible occupy the two highest slots.
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(35);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherView = matcher;
            }

            return _matcherView;
        }
    }

    static Entitas.IMatcher<UiEntity> _matcherVisible;

    public static Entitas.IMatcher<UiEntity> Visible {
        get {
            if (_matcherVisible == null) {
                // Index 36 is the highest index used here, so UiComponentsLookup.componentNames
                // needs at least 37 entries for every property's name to resolve.
                var matcher = (Entitas.Matcher<UiEntity>)Entitas.Matcher<UiEntity>.AllOf(36);
                matcher.componentNames = UiComponentsLookup.componentNames;
                _matcherVisible = matcher;
            }

            return _matcherVisible;
        }
    }

    /// <summary>
    /// Builds a matcher requiring every listed component index. Unlike the properties above, it is
    /// not cached and gets no componentNames, so each call returns a new matcher that describes
    /// itself by numbers. For example, AllOf(4, 16) selects entities holding both the Children and
    /// Parent components.
    /// </summary>
    public static Entitas.IAllOfMatcher<UiEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<UiEntity>.AllOf(indices);
    }

    /// <summary>
    /// Combines existing matchers, typically the cached properties, into one that requires all of
    /// their components. For example, AllOf(UiMatcher.View, UiMatcher.Visible) matches entities
    /// holding both index 35 and index 36. The result is an all-of matcher, so it can be narrowed
    /// further with AnyOf or NoneOf.
    /// </summary>
    public static Entitas.IAllOfMatcher<UiEntity> AllOf(params Entitas.IMatcher<UiEntity>[] matchers) {
        return Entitas.Matcher<UiEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Matches an entity holding at least one of the listed indices. For example, AnyOf(18, 20)
    /// selects entities with the RefreshCoin component, the RefreshEnergy component, or both. Like
    /// the index-based AllOf, it returns a fresh matcher on every call.
    /// </summary>
    public static Entitas.IAnyOfMatcher<UiEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<UiEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Matcher-based counterpart of the helper above. For example, AnyOf(UiMatcher.FlyCoins,
    /// UiMatcher.FlyStars) joins indices 7 and 8 into one any-of query that an entity satisfies by
    /// holding either component.
    /// </summary>
    public static Entitas.IAnyOfMatcher<UiEntity> AnyOf(params Entitas.IMatcher<UiEntity>[] matchers) {
        return Entitas.Matcher<UiEntity>.AnyOf(matchers);
    }
}
