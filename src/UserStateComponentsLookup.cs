/// <summary>
/// Component indices for the UserState context. UserStateMatcher hardcodes these numbers, so the
/// order here must not change without it.
/// </summary>
public static class UserStateComponentsLookup {
    /// <summary>
    /// Each constant is both the slot of its component in an entity's component array and the index
    /// into componentNames and componentTypes below. For example, Coin is 11, and position 11 of
    /// those arrays holds "Coin" and CoinComponent. Indices 0 to 7 are the listener components.
    /// </summary>
    public const int AnyCoinAdTimesListener = 0;
    public const int AnyCoinListener = 1;
    public const int AnyEnergyAdTimesListener = 2;
    public const int AnyEnergyListener = 3;
    public const int AnyEnergyTimestampListener = 4;
    public const int AnyObtainCoinListener = 5;
    public const int AnyTotalPlayTimesListener = 6;
    public const int AnyTotalStarsListener = 7;
    public const int BattleCounter = 8;
    public const int CoinAdTimes = 9;
    public const int CoinAdWatchTime = 10;
    public const int Coin = 11;
    /// <summary>
    /// Destroyed has no single-entity accessors on UserStateContext. The same goes for the eight
    /// listeners, DoWatchCoinAd, DoWatchEnergyAd, ObtainCoin, ObtainEnergy, ObtainStars and
    /// UserStateDestroyedListener. Only the other 20 components get Set, Replace and Remove there.
    /// </summary>
    public const int Destroyed = 12;
    public const int DoNotSave = 13;
    public const int DoWatchCoinAd = 14;
    public const int DoWatchEnergyAd = 15;
    public const int EnergyAdTimes = 16;
    public const int EnergyAdWatchTime = 17;
    public const int Energy = 18;
    public const int EnergyTimestamp = 19;
    public const int KeyTypesPlayed = 20;
    public const int LoginRewardTime = 21;
    public const int LuckyBox = 22;
    public const int Mp3Delay = 23;
    public const int ObtainCoin = 24;
    public const int ObtainEnergy = 25;
    public const int ObtainStars = 26;
    public const int RegTime = 27;
    public const int TotalPlayTimes = 28;
    public const int TotalStars = 29;
    public const int TrialListen = 30;
    public const int UserStateDestroyedListener = 31;
    public const int UserVipFreeEnergyTime = 32;
    public const int VibrateSetting = 33;
    public const int YoutubeDelay = 34;

    /// <summary>
    /// This is one past the highest index, 34. UserStateContext passes it to Entitas to size each
    /// entity's component array, and both arrays below hold exactly this many entries.
    /// </summary>
    public const int TotalComponents = 35;

    /// <summary>
    /// Names listed by index and handed to Entitas through the ContextInfo built in
    /// UserStateContext. Inserting a component in the middle moves every later index by one, so
    /// this array, componentTypes and the constants must all shift together.
    /// </summary>
    public static readonly string[] componentNames = {
        "AnyCoinAdTimesListener",
        "AnyCoinListener",
        "AnyEnergyAdTimesListener",
        "AnyEnergyListener",
        "AnyEnergyTimestampListener",
        "AnyObtainCoinListener",
        "AnyTotalPlayTimesListener",
        "AnyTotalStarsListener",
        "BattleCounter",
        "CoinAdTimes",
        "CoinAdWatchTime",
        "Coin",
        "Destroyed",
        "DoNotSave",
        "DoWatchCoinAd",
        "DoWatchEnergyAd",
        "EnergyAdTimes",
        "EnergyAdWatchTime",
        "Energy",
        "EnergyTimestamp",
        "KeyTypesPlayed",
        "LoginRewardTime",
        "LuckyBox",
        "Mp3Delay",
        "ObtainCoin",
        "ObtainEnergy",
        "ObtainStars",
        "RegTime",
        "TotalPlayTimes",
        "TotalStars",
        "TrialListen",
        "UserStateDestroyedListener",
        "UserVipFreeEnergyTime",
        "VibrateSetting",
        "YoutubeDelay"
    };

    /// <summary>
    /// Types in the same order as componentNames. If an entry sits at the wrong position, the
    /// ContextInfo pairs that index with the wrong name or type.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(AnyCoinAdTimesListenerComponent),
        typeof(AnyCoinListenerComponent),
        typeof(AnyEnergyAdTimesListenerComponent),
        typeof(AnyEnergyListenerComponent),
        typeof(AnyEnergyTimestampListenerComponent),
        typeof(AnyObtainCoinListenerComponent),
        typeof(AnyTotalPlayTimesListenerComponent),
        typeof(AnyTotalStarsListenerComponent),
        typeof(BattleCounterComponent),
        typeof(CoinAdTimesComponent),
        typeof(CoinAdWatchTimeComponent),
        typeof(CoinComponent),
        typeof(DestroyedComponent),
        typeof(DoNotSaveComponent),
        typeof(DoWatchCoinAdComponent),
        typeof(DoWatchEnergyAdComponent),
        typeof(EnergyAdTimesComponent),
        typeof(EnergyAdWatchTimeComponent),
        typeof(EnergyComponent),
        typeof(EnergyTimestampComponent),
        typeof(KeyTypesPlayedComponent),
        typeof(LoginRewardTimeComponent),
        typeof(LuckyBoxComponent),
        typeof(Mp3DelayComponent),
        typeof(ObtainCoinComponent),
        typeof(ObtainEnergyComponent),
        typeof(ObtainStarsComponent),
        typeof(RegTimeComponent),
        typeof(TotalPlayTimesComponent),
        typeof(TotalStarsComponent),
        typeof(TrialListenComponent),
        typeof(UserStateDestroyedListenerComponent),
        typeof(UserVipFreeEnergyTimeComponent),
        typeof(VibrateSettingComponent),
        typeof(YoutubeDelayComponent)
    };
}
