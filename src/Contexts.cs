/// <summary>
/// Holds one instance of every context. The game reaches them through sharedInstance, which is
/// created on first read.
/// </summary>
public partial class Contexts {

    /// <summary>
    /// Null until sharedInstance is first read or explicitly assigned.
    /// </summary>
    static Contexts _sharedInstance;

    /// <summary>
    /// Assigning null makes the next read build a brand-new Contexts with fresh contexts and
    /// indexes; assigning an instance makes every later reader share that one.
    /// </summary>
    public static Contexts sharedInstance {
        get {
            if (_sharedInstance == null) {
                _sharedInstance = new Contexts();
            }

            return _sharedInstance;
        }
        set { _sharedInstance = value; }
    }

    /// <summary>
    /// Every context property has a public setter; assigning one after construction leaves the
    /// entity indexes on the old context, because InitializeEntityIndices ran only against the
    /// contexts built in the constructor.
    /// </summary>
    public AnalyticsContext analytics { get; set; }
    public AssetContext asset { get; set; }
    public BattleContext battle { get; set; }
    public BillingContext billing { get; set; }
    public ConfigContext config { get; set; }
    public DebugContext debug { get; set; }
    public GameContext game { get; set; }
    public InputContext input { get; set; }
    public KeyContext key { get; set; }
    public LoginContext login { get; set; }
    public SongLibContext songLib { get; set; }
    public SongListContext songList { get; set; }
    public SongRecordContext songRecord { get; set; }
    public UiContext ui { get; set; }
    public UserInfoContext userInfo { get; set; }
    public UserStateContext userState { get; set; }

    /// <summary>
    /// Builds a new array of all 16 contexts on every read, in the order listed, from the current
    /// property values, so a replaced context appears in it and one set to null appears as null.
    /// </summary>
    public Entitas.IContext[] allContexts { get { return new Entitas.IContext [] { analytics, asset, battle, billing, config, debug, game, input, key, login, songLib, songList, songRecord, ui, userInfo, userState }; } }

    /// <summary>
    /// All sixteen contexts must exist before InitializeEntityIndices runs, because it reads
    /// battle, game, key, config and the others to register their indexes.
    /// </summary>
    public Contexts() {
        analytics = new AnalyticsContext();
        asset = new AssetContext();
        battle = new BattleContext();
        billing = new BillingContext();
        config = new ConfigContext();
        debug = new DebugContext();
        game = new GameContext();
        input = new InputContext();
        key = new KeyContext();
        login = new LoginContext();
        songLib = new SongLibContext();
        songList = new SongListContext();
        songRecord = new SongRecordContext();
        ui = new UiContext();
        userInfo = new UserInfoContext();
        userState = new UserStateContext();

        // The entity indexes watch their groups from here on, so every entity created later is
        // found by the GetEntityWith... methods below.
        InitializeEntityIndices();
    }
}

public partial class Contexts {

    /// <summary>
    /// Index names are registered per context, so Asset, Id, Parent and SongId are reused across
    /// contexts but each appears at most once on any one context.
    /// </summary>
    public const string Asset = "Asset";
    public const string AssetId = "AssetId";
    public const string BillingModelType = "BillingModelType";
    public const string Id = "Id";
    public const string KeyIndex = "KeyIndex";
    public const string LanguageMusic = "LanguageMusic";
    public const string Parent = "Parent";
    public const string Robot = "Robot";
    public const string Sku = "Sku";
    public const string SongId = "SongId";
    public const string SongListItem = "SongListItem";
    public const string SongRecord = "SongRecord";

    /// <summary>
    /// Registers 19 indexes. A PrimaryEntityIndex maps each key to one entity and throws when a
    /// second entity with the same key joins its group; an EntityIndex maps each key to a set. Each
    /// key is read from the component passed to the lambda, and the entity argument goes unused.
    /// Registering a name twice on one context throws, so this runs once per Contexts, from the
    /// constructor.
    /// </summary>
    public void InitializeEntityIndices() {
        // The four Asset indexes are non-unique: several battle, game, key or ui entities may
        // share one AssetComponent.name.
        battle.AddEntityIndex(new Entitas.EntityIndex<BattleEntity, string>(
            Asset,
            battle.GetGroup(BattleMatcher.Asset),
            (e, c) => ((AssetComponent)c).name));

        game.AddEntityIndex(new Entitas.EntityIndex<GameEntity, string>(
            Asset,
            game.GetGroup(GameMatcher.Asset),
            (e, c) => ((AssetComponent)c).name));

        key.AddEntityIndex(new Entitas.EntityIndex<KeyEntity, string>(
            Asset,
            key.GetGroup(KeyMatcher.Asset),
            (e, c) => ((AssetComponent)c).name));

        ui.AddEntityIndex(new Entitas.EntityIndex<UiEntity, string>(
            Asset,
            ui.GetGroup(UiMatcher.Asset),
            (e, c) => ((AssetComponent)c).name));

        // Unique: at most one asset entity per AssetIdComponent.value, so GetEntityWithAssetId
        // returns that entity or null.
        asset.AddEntityIndex(new Entitas.PrimaryEntityIndex<AssetEntity, string>(
            AssetId,
            asset.GetGroup(AssetMatcher.AssetId),
            (e, c) => ((AssetIdComponent)c).value));

        // Keyed by the enum value itself, so GetEntitiesWithBillingModelType returns every billing
        // entity of one model type.
        billing.AddEntityIndex(new Entitas.EntityIndex<BillingEntity, BillingModelType>(
            BillingModelType,
            billing.GetGroup(BillingMatcher.BillingModelType),
            (e, c) => ((BillingModelTypeComponent)c).Value));

        // GetEntityWithId(game, 7) returns the game entity whose IdComponent.value is 7; ui keeps
        // its own Id index, so value 7 may exist once in game and once in ui.
        game.AddEntityIndex(new Entitas.PrimaryEntityIndex<GameEntity, int>(
            Id,
            game.GetGroup(GameMatcher.Id),
            (e, c) => ((IdComponent)c).value));

        ui.AddEntityIndex(new Entitas.PrimaryEntityIndex<UiEntity, int>(
            Id,
            ui.GetGroup(UiMatcher.Id),
            (e, c) => ((IdComponent)c).value));

        key.AddEntityIndex(new Entitas.PrimaryEntityIndex<KeyEntity, int>(
            KeyIndex,
            key.GetGroup(KeyMatcher.KeyIndex),
            (e, c) => ((KeyIndexComponent)c).value));

        // Keyed by LanguageMusicComponent.tid over the group of ConfigMatcher.LanguageMusic; a
        // second config entity with the same tid throws when it joins that group.
        config.AddEntityIndex(new Entitas.PrimaryEntityIndex<ConfigEntity, string>(
            LanguageMusic,
            config.GetGroup(ConfigMatcher.LanguageMusic),
            (e, c) => ((LanguageMusicComponent)c).tid));

        // Non-unique: GetEntitiesWithParent(game, 3) returns every game entity whose
        // ParentComponent.value is 3.
        game.AddEntityIndex(new Entitas.EntityIndex<GameEntity, int>(
            Parent,
            game.GetGroup(GameMatcher.Parent),
            (e, c) => ((ParentComponent)c).value));

        key.AddEntityIndex(new Entitas.EntityIndex<KeyEntity, int>(
            Parent,
            key.GetGroup(KeyMatcher.Parent),
            (e, c) => ((ParentComponent)c).value));

        ui.AddEntityIndex(new Entitas.EntityIndex<UiEntity, int>(
            Parent,
            ui.GetGroup(UiMatcher.Parent),
            (e, c) => ((ParentComponent)c).value));

        // Unique per RobotComponent.uid within the config context.
        config.AddEntityIndex(new Entitas.PrimaryEntityIndex<ConfigEntity, string>(
            Robot,
            config.GetGroup(ConfigMatcher.Robot),
            (e, c) => ((RobotComponent)c).uid));

        // Unique per SkuComponent.Value, unlike the model-type index on the same context, which
        // groups many entities per key.
        billing.AddEntityIndex(new Entitas.PrimaryEntityIndex<BillingEntity, string>(
            Sku,
            billing.GetGroup(BillingMatcher.Sku),
            (e, c) => ((SkuComponent)c).Value));

        // Input and songLib each get their own SongId index, so one song id may be found once in
        // each context.
        input.AddEntityIndex(new Entitas.PrimaryEntityIndex<InputEntity, string>(
            SongId,
            input.GetGroup(InputMatcher.SongId),
            (e, c) => ((SongIdComponent)c).value));

        songLib.AddEntityIndex(new Entitas.PrimaryEntityIndex<SongLibEntity, string>(
            SongId,
            songLib.GetGroup(SongLibMatcher.SongId),
            (e, c) => ((SongIdComponent)c).value));

        // Keyed by the int SongListItemComponent.index, so each list position maps to at most one
        // songList entity.
        songList.AddEntityIndex(new Entitas.PrimaryEntityIndex<SongListEntity, int>(
            SongListItem,
            songList.GetGroup(SongListMatcher.SongListItem),
            (e, c) => ((SongListItemComponent)c).index));

        // Keyed by the songId field of SongRecordComponent, not by a SongIdComponent, and unique
        // per song.
        songRecord.AddEntityIndex(new Entitas.PrimaryEntityIndex<SongRecordEntity, string>(
            SongRecord,
            songRecord.GetGroup(SongRecordMatcher.SongRecord),
            (e, c) => ((SongRecordComponent)c).songId));
    }
}

/// <summary>
/// Lookups through the entity indexes. A GetEntityWith... method answers null when no entity has
/// that key; a GetEntitiesWith... method answers a set, empty when none has it.
/// </summary>
public static class ContextsExtensions {

    /// <summary>
    /// Each cast must name the same generic types the index was registered with in
    /// InitializeEntityIndices; changing one side without the other makes the cast fail at run
    /// time.
    /// </summary>
    public static System.Collections.Generic.HashSet<BattleEntity> GetEntitiesWithAsset(this BattleContext context, string name) {
        return ((Entitas.EntityIndex<BattleEntity, string>)context.GetEntityIndex(Contexts.Asset)).GetEntities(name);
    }

    public static System.Collections.Generic.HashSet<GameEntity> GetEntitiesWithAsset(this GameContext context, string name) {
        return ((Entitas.EntityIndex<GameEntity, string>)context.GetEntityIndex(Contexts.Asset)).GetEntities(name);
    }

    public static System.Collections.Generic.HashSet<KeyEntity> GetEntitiesWithAsset(this KeyContext context, string name) {
        return ((Entitas.EntityIndex<KeyEntity, string>)context.GetEntityIndex(Contexts.Asset)).GetEntities(name);
    }

    public static System.Collections.Generic.HashSet<UiEntity> GetEntitiesWithAsset(this UiContext context, string name) {
        return ((Entitas.EntityIndex<UiEntity, string>)context.GetEntityIndex(Contexts.Asset)).GetEntities(name);
    }

    /// <summary>
    /// The lookup goes through the context's own registry, so a context assigned after construction
    /// has no AssetId index for this call to find.
    /// </summary>
    public static AssetEntity GetEntityWithAssetId(this AssetContext context, string value) {
        return ((Entitas.PrimaryEntityIndex<AssetEntity, string>)context.GetEntityIndex(Contexts.AssetId)).GetEntity(value);
    }

    public static System.Collections.Generic.HashSet<BillingEntity> GetEntitiesWithBillingModelType(this BillingContext context, BillingModelType Value) {
        return ((Entitas.EntityIndex<BillingEntity, BillingModelType>)context.GetEntityIndex(Contexts.BillingModelType)).GetEntities(Value);
    }

    /// <summary>
    /// GetEntityWithId(game, 7) resolves through the game context's Id index, giving the entity
    /// with IdComponent.value 7, or null.
    /// </summary>
    public static GameEntity GetEntityWithId(this GameContext context, int value) {
        return ((Entitas.PrimaryEntityIndex<GameEntity, int>)context.GetEntityIndex(Contexts.Id)).GetEntity(value);
    }

    public static UiEntity GetEntityWithId(this UiContext context, int value) {
        return ((Entitas.PrimaryEntityIndex<UiEntity, int>)context.GetEntityIndex(Contexts.Id)).GetEntity(value);
    }

    public static KeyEntity GetEntityWithKeyIndex(this KeyContext context, int value) {
        return ((Entitas.PrimaryEntityIndex<KeyEntity, int>)context.GetEntityIndex(Contexts.KeyIndex)).GetEntity(value);
    }

    public static ConfigEntity GetEntityWithLanguageMusic(this ConfigContext context, string tid) {
        return ((Entitas.PrimaryEntityIndex<ConfigEntity, string>)context.GetEntityIndex(Contexts.LanguageMusic)).GetEntity(tid);
    }

    public static System.Collections.Generic.HashSet<GameEntity> GetEntitiesWithParent(this GameContext context, int value) {
        return ((Entitas.EntityIndex<GameEntity, int>)context.GetEntityIndex(Contexts.Parent)).GetEntities(value);
    }

    public static System.Collections.Generic.HashSet<KeyEntity> GetEntitiesWithParent(this KeyContext context, int value) {
        return ((Entitas.EntityIndex<KeyEntity, int>)context.GetEntityIndex(Contexts.Parent)).GetEntities(value);
    }

    public static System.Collections.Generic.HashSet<UiEntity> GetEntitiesWithParent(this UiContext context, int value) {
        return ((Entitas.EntityIndex<UiEntity, int>)context.GetEntityIndex(Contexts.Parent)).GetEntities(value);
    }

    /// <summary>
    /// The uid argument is matched against RobotComponent.uid as registered in
    /// InitializeEntityIndices.
    /// </summary>
    public static ConfigEntity GetEntityWithRobot(this ConfigContext context, string uid) {
        return ((Entitas.PrimaryEntityIndex<ConfigEntity, string>)context.GetEntityIndex(Contexts.Robot)).GetEntity(uid);
    }

    public static BillingEntity GetEntityWithSku(this BillingContext context, string Value) {
        return ((Entitas.PrimaryEntityIndex<BillingEntity, string>)context.GetEntityIndex(Contexts.Sku)).GetEntity(Value);
    }

    public static InputEntity GetEntityWithSongId(this InputContext context, string value) {
        return ((Entitas.PrimaryEntityIndex<InputEntity, string>)context.GetEntityIndex(Contexts.SongId)).GetEntity(value);
    }

    public static SongLibEntity GetEntityWithSongId(this SongLibContext context, string value) {
        return ((Entitas.PrimaryEntityIndex<SongLibEntity, string>)context.GetEntityIndex(Contexts.SongId)).GetEntity(value);
    }

    /// <summary>
    /// The int argument is a list position matched against SongListItemComponent.index.
    /// </summary>
    public static SongListEntity GetEntityWithSongListItem(this SongListContext context, int index) {
        return ((Entitas.PrimaryEntityIndex<SongListEntity, int>)context.GetEntityIndex(Contexts.SongListItem)).GetEntity(index);
    }

    /// <summary>
    /// The argument is matched against SongRecordComponent.songId in the songRecord context only.
    /// </summary>
    public static SongRecordEntity GetEntityWithSongRecord(this SongRecordContext context, string songId) {
        return ((Entitas.PrimaryEntityIndex<SongRecordEntity, string>)context.GetEntityIndex(Contexts.SongRecord)).GetEntity(songId);
    }
}
