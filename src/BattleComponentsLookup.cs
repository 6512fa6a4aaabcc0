/// <summary>
/// Gives each of the 52 Battle components a fixed integer index, with its display name and
/// System.Type stored at the same position in componentNames and componentTypes. The constants run
/// from 0 to 51 in alphabetical order of name, ignoring case, so code can address components by
/// number. Example: Score is 35, so componentNames[35] is "Score" and componentTypes[35] is
/// ScoreComponent.
/// </summary>
public static class BattleComponentsLookup {

    /// <summary>
    /// Indices 0 to 7 are the Any...Listener components, grouped together only because their names
    /// sort first.
    /// </summary>
    public const int AnyBattleStateListener = 0;
    public const int AnyComboListener = 1;
    public const int AnyMissListener = 2;
    public const int AnyPlayerLifeListener = 3;
    public const int AnyProgressListener = 4;
    public const int AnyScoreListener = 5;
    public const int AnyStarsListener = 6;
    public const int AnyVideoLoadingListener = 7;
    /// <summary>
    /// Asset here is a Battle component index, separate from the Asset context and its AssetEntity.
    /// </summary>
    public const int Asset = 8;
    public const int Audio = 9;
    public const int AudioListener = 10;
    public const int AudioPlaying = 11;
    public const int AudioPlayingListener = 12;
    public const int AudioPlayingRemovedListener = 13;
    public const int AutoPlay = 14;
    /// <summary>
    /// The Battle-prefixed listener entries (15 to 17) sit between AutoPlay and BattleRevivalTimes
    /// purely by name order.
    /// </summary>
    public const int BattleAnyAssetListener = 15;
    public const int BattleDestroyedListener = 16;
    public const int BattlePositionListener = 17;
    public const int BattleRevivalTimes = 18;
    public const int BattleState = 19;
    public const int BattleStep = 20;
    public const int BestCombo = 21;
    public const int Combo = 22;
    public const int Death = 23;
    /// <summary>
    /// Marker-style and value components share one numbering; nothing in an index tells whether
    /// that component holds data.
    /// </summary>
    public const int Destroyed = 24;
    public const int EndTime = 25;
    public const int InGuide = 26;
    public const int LoseHp = 27;
    public const int MainCamera = 28;
    public const int Miss = 29;
    public const int MoreHp = 30;
    public const int PlayerLife = 31;
    public const int PlaySongId = 32;
    public const int Position = 33;
    public const int Progress = 34;
    public const int Score = 35;
    /// <summary>
    /// ScoreTypeCount follows Score because of name order, not because the two are tied together in
    /// this table.
    /// </summary>
    public const int ScoreTypeCount = 36;
    public const int Simulator = 37;
    public const int SimulatorListener = 38;
    public const int SimulatorSpeedMultiple = 39;
    public const int Stars = 40;
    public const int TotalScore = 41;
    public const int Video = 42;
    public const int VideoId = 43;
    public const int VideoListener = 44;
    public const int VideoLoading = 45;
    public const int VideoLoadSuccess = 46;
    public const int VideoLoadTimeout = 47;
    public const int VideoPlayEnd = 48;
    public const int VideoRemovedListener = 49;
    public const int VideoSeekTo = 50;
    /// <summary>
    /// View is the last index, 51, one below TotalComponents.
    /// </summary>
    public const int View = 51;

    /// <summary>
    /// Must equal the length of both arrays; it sizes the per-entity component storage, so an index
    /// at or above 52 is out of range.
    /// </summary>
    public const int TotalComponents = 52;

    /// <summary>
    /// Entry i is the name of the constant whose value is i, e.g. componentNames[51] is "View".
    /// </summary>
    public static readonly string[] componentNames = {
        "AnyBattleStateListener",
        "AnyComboListener",
        "AnyMissListener",
        "AnyPlayerLifeListener",
        "AnyProgressListener",
        "AnyScoreListener",
        "AnyStarsListener",
        "AnyVideoLoadingListener",
        "Asset",
        "Audio",
        "AudioListener",
        "AudioPlaying",
        "AudioPlayingListener",
        "AudioPlayingRemovedListener",
        "AutoPlay",
        "BattleAnyAssetListener",
        "BattleDestroyedListener",
        "BattlePositionListener",
        "BattleRevivalTimes",
        "BattleState",
        "BattleStep",
        "BestCombo",
        "Combo",
        "Death",
        "Destroyed",
        "EndTime",
        "InGuide",
        "LoseHp",
        "MainCamera",
        "Miss",
        "MoreHp",
        "PlayerLife",
        "PlaySongId",
        "Position",
        "Progress",
        "Score",
        "ScoreTypeCount",
        "Simulator",
        "SimulatorListener",
        "SimulatorSpeedMultiple",
        "Stars",
        "TotalScore",
        "Video",
        "VideoId",
        "VideoListener",
        "VideoLoading",
        "VideoLoadSuccess",
        "VideoLoadTimeout",
        "VideoPlayEnd",
        "VideoRemovedListener",
        "VideoSeekTo",
        "View"
    };

    /// <summary>
    /// Entry i must be the concrete type for index i. A new component goes here, into
    /// componentNames and among the constants at the same position, and every later index and
    /// TotalComponents shifts with it.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(AnyBattleStateListenerComponent),
        typeof(AnyComboListenerComponent),
        typeof(AnyMissListenerComponent),
        typeof(AnyPlayerLifeListenerComponent),
        typeof(AnyProgressListenerComponent),
        typeof(AnyScoreListenerComponent),
        typeof(AnyStarsListenerComponent),
        typeof(AnyVideoLoadingListenerComponent),
        typeof(AssetComponent),
        typeof(AudioComponent),
        typeof(AudioListenerComponent),
        typeof(AudioPlayingComponent),
        typeof(AudioPlayingListenerComponent),
        typeof(AudioPlayingRemovedListenerComponent),
        typeof(AutoPlayComponent),
        typeof(BattleAnyAssetListenerComponent),
        typeof(BattleDestroyedListenerComponent),
        typeof(BattlePositionListenerComponent),
        typeof(BattleRevivalTimesComponent),
        typeof(BattleStateComponent),
        typeof(BattleStepComponent),
        typeof(BestComboComponent),
        typeof(ComboComponent),
        typeof(DeathComponent),
        typeof(DestroyedComponent),
        typeof(EndTimeComponent),
        typeof(InGuideComponent),
        typeof(LoseHpComponent),
        typeof(MainCameraComponent),
        typeof(MissComponent),
        typeof(MoreHpComponent),
        typeof(PlayerLifeComponent),
        typeof(PlaySongIdComponent),
        typeof(PositionComponent),
        typeof(ProgressComponent),
        typeof(ScoreComponent),
        typeof(ScoreTypeCountComponent),
        typeof(SimulatorComponent),
        typeof(SimulatorListenerComponent),
        typeof(SimulatorSpeedMultipleComponent),
        typeof(StarsComponent),
        typeof(TotalScoreComponent),
        typeof(VideoComponent),
        typeof(VideoIdComponent),
        typeof(VideoListenerComponent),
        typeof(VideoLoadingComponent),
        typeof(VideoLoadSuccessComponent),
        typeof(VideoLoadTimeoutComponent),
        typeof(VideoPlayEndComponent),
        typeof(VideoRemovedListenerComponent),
        typeof(VideoSeekToComponent),
        typeof(ViewComponent)
    };
}
