/// <summary>
/// Maps each component kind in the UI context to a fixed integer index, and gives its display name
/// and System.Type in two arrays indexed by that same number. A component's constant, its entry in
/// componentNames and its entry in componentTypes must sit at the same position. Adding, removing
/// or reordering a component therefore needs the same change in all three places and an update to
/// TotalComponents.
/// </summary>
public static class UiComponentsLookup {

    /// <summary>
    /// Indices run from 0 to 36 with no gaps, so each one can be used directly as an array index;
    /// for example Asset is 2, componentNames[2] is "Asset" and componentTypes[2] is
    /// AssetComponent.
    /// </summary>
    public const int AnyCurrentLangListener = 0;
    public const int AnyMainSongListUpdateListener = 1;
    public const int Asset = 2;
    public const int BattleGuideTips = 3;
    public const int Children = 4;
    public const int CurrentLang = 5;
    public const int Destroyed = 6;
    public const int FlyCoins = 7;
    public const int FlyStars = 8;
    public const int Id = 9;
    public const int LoadingInfo = 10;
    public const int MainSongListUpdate = 11;
    public const int Message = 12;
    public const int MessageListener = 13;
    public const int MsgBox = 14;
    public const int NewSongs = 15;
    public const int Parent = 16;
    public const int PurchaseSongInfo = 17;
    public const int RefreshCoin = 18;
    public const int RefreshCollectionList = 19;
    public const int RefreshEnergy = 20;
    public const int SongRankListItem = 21;
    public const int SongRankSong = 22;
    public const int SortOrder = 23;
    public const int SortOrderListener = 24;
    public const int UiAnyAssetListener = 25;
    public const int UiDestroyedListener = 26;
    public const int UiParameter = 27;
    public const int UiParentListener = 28;
    public const int UiParentRemovedListener = 29;
    public const int UIRoot = 30;
    public const int UITrigger = 31;
    public const int UIType = 32;
    public const int UiVisibleListener = 33;
    public const int UiVisibleRemovedListener = 34;
    public const int View = 35;
    public const int Visible = 36;

    /// <summary>
    /// Equals the number of index constants above and the length of both arrays (37); since indices
    /// start at 0, the highest valid index is TotalComponents - 1, here Visible at 36.
    /// </summary>
    public const int TotalComponents = 37;

    /// <summary>
    /// Readable names in index order, so entry 30 is "UIRoot", matching the UIRoot constant;
    /// readonly only stops the field being reassigned, and the array elements can still be
    /// overwritten.
    /// </summary>
    public static readonly string[] componentNames = {
        "AnyCurrentLangListener",
        "AnyMainSongListUpdateListener",
        "Asset",
        "BattleGuideTips",
        "Children",
        "CurrentLang",
        "Destroyed",
        "FlyCoins",
        "FlyStars",
        "Id",
        "LoadingInfo",
        "MainSongListUpdate",
        "Message",
        "MessageListener",
        "MsgBox",
        "NewSongs",
        "Parent",
        "PurchaseSongInfo",
        "RefreshCoin",
        "RefreshCollectionList",
        "RefreshEnergy",
        "SongRankListItem",
        "SongRankSong",
        "SortOrder",
        "SortOrderListener",
        "UiAnyAssetListener",
        "UiDestroyedListener",
        "UiParameter",
        "UiParentListener",
        "UiParentRemovedListener",
        "UIRoot",
        "UITrigger",
        "UIType",
        "UiVisibleListener",
        "UiVisibleRemovedListener",
        "View",
        "Visible"
    };

    /// <summary>
    /// Component types in the same index order as the names, so componentTypes[i] is the class for
    /// the component whose constant is i; for example index 35 resolves to ViewComponent.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(AnyCurrentLangListenerComponent),
        typeof(AnyMainSongListUpdateListenerComponent),
        typeof(AssetComponent),
        typeof(BattleGuideTipsComponent),
        typeof(ChildrenComponent),
        typeof(CurrentLangComponent),
        typeof(DestroyedComponent),
        typeof(FlyCoinsComponent),
        typeof(FlyStarsComponent),
        typeof(IdComponent),
        typeof(LoadingInfoComponent),
        typeof(MainSongListUpdateComponent),
        typeof(MessageComponent),
        typeof(MessageListenerComponent),
        typeof(MsgBoxComponent),
        typeof(NewSongsComponent),
        typeof(ParentComponent),
        typeof(PurchaseSongInfoComponent),
        typeof(RefreshCoinComponent),
        typeof(RefreshCollectionListComponent),
        typeof(RefreshEnergyComponent),
        typeof(SongRankListItemComponent),
        typeof(SongRankSongComponent),
        typeof(SortOrderComponent),
        typeof(SortOrderListenerComponent),
        typeof(UiAnyAssetListenerComponent),
        typeof(UiDestroyedListenerComponent),
        typeof(UiParameterComponent),
        typeof(UiParentListenerComponent),
        typeof(UiParentRemovedListenerComponent),
        typeof(UIRootComponent),
        typeof(UITriggerComponent),
        typeof(UITypeComponent),
        typeof(UiVisibleListenerComponent),
        typeof(UiVisibleRemovedListenerComponent),
        typeof(ViewComponent),
        typeof(VisibleComponent)
    };
}
