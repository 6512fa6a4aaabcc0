/// <summary>
/// Gives each Game component a fixed index from 0 to 14 and describes it through two parallel
/// arrays, where entry i of componentNames and entry i of componentTypes both describe index i. For
/// example, Position = 12 lines up with "Position" and typeof(PositionComponent) at slot 12.
/// TotalComponents (15) sizes the context's per-entity component storage, and the entity accessors
/// and matchers key everything by these constants. Adding or reordering a component therefore means
/// changing the constant, both arrays and the total together, or names, types and slots fall out of
/// step.
/// </summary>
public static class GameComponentsLookup {
    public const int Asset = 0;
    public const int Destroyed = 1;
    public const int GameAnyAssetListener = 2;
    public const int GameDestroyedListener = 3;
    public const int GameParentListener = 4;
    public const int GameParentRemovedListener = 5;
    public const int GamePositionListener = 6;
    public const int GameVisibleListener = 7;
    public const int GameVisibleRemovedListener = 8;
    public const int Id = 9;
    public const int Liuhai = 10;
    public const int Parent = 11;
    public const int Position = 12;
    public const int View = 13;
    public const int Visible = 14;

    public const int TotalComponents = 15;

    public static readonly string[] componentNames = {
        "Asset",
        "Destroyed",
        "GameAnyAssetListener",
        "GameDestroyedListener",
        "GameParentListener",
        "GameParentRemovedListener",
        "GamePositionListener",
        "GameVisibleListener",
        "GameVisibleRemovedListener",
        "Id",
        "Liuhai",
        "Parent",
        "Position",
        "View",
        "Visible"
    };

    public static readonly System.Type[] componentTypes = {
        typeof(AssetComponent),
        typeof(DestroyedComponent),
        typeof(GameAnyAssetListenerComponent),
        typeof(GameDestroyedListenerComponent),
        typeof(GameParentListenerComponent),
        typeof(GameParentRemovedListenerComponent),
        typeof(GamePositionListenerComponent),
        typeof(GameVisibleListenerComponent),
        typeof(GameVisibleRemovedListenerComponent),
        typeof(IdComponent),
        typeof(LiuhaiComponent),
        typeof(ParentComponent),
        typeof(PositionComponent),
        typeof(ViewComponent),
        typeof(VisibleComponent)
    };
}
