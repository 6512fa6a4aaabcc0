/// <summary>
/// Assigns each Key-context component a fixed integer index and keeps two parallel arrays, names
/// and types, ordered by those same indices. KeyContext reads TotalComponents to size each entity's
/// component storage and passes both arrays to Entitas through ContextInfo. KeyMatcher turns each
/// index into a matcher that selects entities owning that component. The constant, the name at that
/// position and the type at that position must always agree. Adding a component therefore means
/// inserting it in all three places, shifting later indices and raising TotalComponents.
/// </summary>
public static class KeyComponentsLookup {

    /// <summary>
    /// Indices run alphabetically from 0 with no gaps, so each constant is also a position in both
    /// arrays below: Active at 0 pairs with componentNames[0] and componentTypes[0].
    /// </summary>
    public const int Active = 0;
    public const int ActiveListener = 1;
    public const int AnyGuideHandHideListener = 2;
    public const int AnyGuideHandMoveListener = 3;
    public const int AnyGuideHandMoveXListener = 4;
    public const int AnyGuideHandShowListener = 5;
    public const int AnyKeyTouchedListener = 6;
    public const int AnyKeyWarningListener = 7;
    public const int Asset = 8;
    public const int BendKey = 9;
    /// <summary>
    /// Destroyed at 10 is the index behind KeyMatcher.Destroyed, the matcher whose group the
    /// cleanup system empties.
    /// </summary>
    public const int Destroyed = 10;
    public const int DoubleKey = 11;
    public const int GuideHandHide = 12;
    public const int GuideHandMove = 13;
    public const int GuideHandMoveX = 14;
    public const int GuideHandShow = 15;
    public const int KeyAnyAssetListener = 16;
    public const int KeyAutoPlay = 17;
    public const int KeyAutoPlayListener = 18;
    public const int KeyDestroyedListener = 19;
    public const int KeyHeight = 20;
    public const int KeyIndex = 21;
    public const int KeyMiss = 22;
    public const int KeyMissListener = 23;
    public const int KeyParentListener = 24;
    public const int KeyParentRemovedListener = 25;
    public const int KeyPositionListener = 26;
    public const int KeyRevival = 27;
    public const int KeyRevivalListener = 28;
    public const int KeyRoad = 29;
    public const int KeyTouched = 30;
    public const int KeyType = 31;
    public const int KeyVisible = 32;
    public const int KeyVisibleListener = 33;
    public const int KeyVisibleRemovedListener = 34;
    public const int KeyWarning = 35;
    public const int LinkKey = 36;
    public const int LongKey = 37;
    public const int LongSwipingKeyInfo = 38;
    public const int Parent = 39;
    public const int Position = 40;
    public const int SingleSwipingKeyDirect = 41;
    /// <summary>
    /// View at 42 is the last slot, which is why TotalComponents below is 42 + 1 = 43.
    /// </summary>
    public const int View = 42;

    /// <summary>
    /// A count, not the highest index: each entity holds 43 slots, 0 through 42, and one more
    /// component would make this 44.
    /// </summary>
    public const int TotalComponents = 43;

    /// <summary>
    /// Names in index order; KeyMatcher attaches this array to each cached matcher so a printed
    /// matcher shows names instead of raw numbers, and entry 31 reads "KeyType" to match KeyType =
    /// 31.
    /// </summary>
    public static readonly string[] componentNames = {
        "Active",
        "ActiveListener",
        "AnyGuideHandHideListener",
        "AnyGuideHandMoveListener",
        "AnyGuideHandMoveXListener",
        "AnyGuideHandShowListener",
        "AnyKeyTouchedListener",
        "AnyKeyWarningListener",
        "Asset",
        "BendKey",
        "Destroyed",
        "DoubleKey",
        "GuideHandHide",
        "GuideHandMove",
        "GuideHandMoveX",
        "GuideHandShow",
        "KeyAnyAssetListener",
        "KeyAutoPlay",
        "KeyAutoPlayListener",
        "KeyDestroyedListener",
        "KeyHeight",
        "KeyIndex",
        "KeyMiss",
        "KeyMissListener",
        "KeyParentListener",
        "KeyParentRemovedListener",
        "KeyPositionListener",
        "KeyRevival",
        "KeyRevivalListener",
        "KeyRoad",
        "KeyTouched",
        "KeyType",
        "KeyVisible",
        "KeyVisibleListener",
        "KeyVisibleRemovedListener",
        "KeyWarning",
        "LinkKey",
        "LongKey",
        "LongSwipingKeyInfo",
        "Parent",
        "Position",
        "SingleSwipingKeyDirect",
        "View"
    };

    /// <summary>
    /// Types in the same order as the names; ContextInfo receives both arrays, so entry 40 must be
    /// PositionComponent to agree with Position = 40 and componentNames[40].
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(ActiveComponent),
        typeof(ActiveListenerComponent),
        typeof(AnyGuideHandHideListenerComponent),
        typeof(AnyGuideHandMoveListenerComponent),
        typeof(AnyGuideHandMoveXListenerComponent),
        typeof(AnyGuideHandShowListenerComponent),
        typeof(AnyKeyTouchedListenerComponent),
        typeof(AnyKeyWarningListenerComponent),
        typeof(AssetComponent),
        typeof(BendKeyComponent),
        typeof(DestroyedComponent),
        typeof(DoubleKeyComponent),
        typeof(GuideHandHideComponent),
        typeof(GuideHandMoveComponent),
        typeof(GuideHandMoveXComponent),
        typeof(GuideHandShowComponent),
        typeof(KeyAnyAssetListenerComponent),
        typeof(KeyAutoPlayComponent),
        typeof(KeyAutoPlayListenerComponent),
        typeof(KeyDestroyedListenerComponent),
        typeof(KeyHeightComponent),
        typeof(KeyIndexComponent),
        typeof(KeyMissComponent),
        typeof(KeyMissListenerComponent),
        typeof(KeyParentListenerComponent),
        typeof(KeyParentRemovedListenerComponent),
        typeof(KeyPositionListenerComponent),
        typeof(KeyRevivalComponent),
        typeof(KeyRevivalListenerComponent),
        typeof(KeyRoadComponent),
        typeof(KeyTouchedComponent),
        typeof(KeyTypeComponent),
        typeof(KeyVisibleComponent),
        typeof(KeyVisibleListenerComponent),
        typeof(KeyVisibleRemovedListenerComponent),
        typeof(KeyWarningComponent),
        typeof(LinkKeyComponent),
        typeof(LongKeyComponent),
        typeof(LongSwipingKeyInfoComponent),
        typeof(ParentComponent),
        typeof(PositionComponent),
        typeof(SingleSwipingKeyDirectComponent),
        typeof(ViewComponent)
    };
}
