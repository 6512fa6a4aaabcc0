/// <summary>
/// Component indices for the Config context. Each index must equal the position of its entry in
/// componentNames and componentTypes.
/// </summary>
public static class ConfigComponentsLookup {
    /// <summary>
    /// Indices follow the alphabetical order of the component names, starting at 0 with no gaps;
    /// inserting a new name shifts every later constant.
    /// </summary>
    public const int AddCoinByWatchAd = 0;
    public const int AddEnergyByWatchAd = 1;
    public const int AddLifeAdStartIndex = 2;
    public const int AddLifeByWatchAd = 3;
    public const int CoinAdMaxTimes = 4;
    public const int CoinAdRecoverTime = 5;
    public const int ConfigDestroyedListener = 6;
    public const int DailyCoin = 7;
    /// <summary>
    /// The Config context addresses DestroyedComponent at 8; Billing keeps its own Destroyed index,
    /// so the same component type is looked up per context.
    /// </summary>
    public const int Destroyed = 8;
    public const int EnergyAdMaxTimes = 9;
    public const int EnergyAdRecoverTime = 10;
    public const int EnergyRecoverTime = 11;
    public const int LanguageMusic = 12;
    public const int LoginReward = 13;
    public const int MaxEnergy = 14;
    public const int ObtainCoinPerStar = 15;
    public const int ObtainCoinResultAd = 16;
    public const int OriginalCoin = 17;
    public const int ResultAdCoin = 18;
    public const int ResultInterInterval = 19;
    public const int ResultInterPlayTimes = 20;
    public const int RevivalTimes = 21;
    public const int Robot = 22;
    public const int UserTerms = 23;
    public const int VipCoinAddition = 24;
    public const int VipDailyCoin = 25;
    public const int VipDescription = 26;
    public const int VipFreeEnergyTime = 27;
    /// <summary>
    /// Highest index; TotalComponents below follows from it.
    /// </summary>
    public const int VipPrivacyPolicyUrl = 28;

    /// <summary>
    /// Must be one more than the highest index: 28 + 1 = 29. Entities of this context reserve this
    /// many slots, so an index at or above it falls outside them.
    /// </summary>
    public const int TotalComponents = 29;

    /// <summary>
    /// Position i names the constant whose value is i; for example, componentNames[12] is
    /// LanguageMusic. ContextInfo and matchers take their printable names from here.
    /// </summary>
    public static readonly string[] componentNames = {
        "AddCoinByWatchAd",
        "AddEnergyByWatchAd",
        "AddLifeAdStartIndex",
        "AddLifeByWatchAd",
        "CoinAdMaxTimes",
        "CoinAdRecoverTime",
        "ConfigDestroyedListener",
        "DailyCoin",
        "Destroyed",
        "EnergyAdMaxTimes",
        "EnergyAdRecoverTime",
        "EnergyRecoverTime",
        "LanguageMusic",
        "LoginReward",
        "MaxEnergy",
        "ObtainCoinPerStar",
        "ObtainCoinResultAd",
        "OriginalCoin",
        "ResultAdCoin",
        "ResultInterInterval",
        "ResultInterPlayTimes",
        "RevivalTimes",
        "Robot",
        "UserTerms",
        "VipCoinAddition",
        "VipDailyCoin",
        "VipDescription",
        "VipFreeEnergyTime",
        "VipPrivacyPolicyUrl"
    };

    /// <summary>
    /// Position i holds the type for index i; for example, componentTypes[8] is DestroyedComponent.
    /// Entries must stay in step with componentNames and the constants, or the name and type seen
    /// for an index disagree.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(AddCoinByWatchAdComponent),
        typeof(AddEnergyByWatchAdComponent),
        typeof(AddLifeAdStartIndexComponent),
        typeof(AddLifeByWatchAdComponent),
        typeof(CoinAdMaxTimesComponent),
        typeof(CoinAdRecoverTimeComponent),
        typeof(ConfigDestroyedListenerComponent),
        typeof(DailyCoinComponent),
        typeof(DestroyedComponent),
        typeof(EnergyAdMaxTimesComponent),
        typeof(EnergyAdRecoverTimeComponent),
        typeof(EnergyRecoverTimeComponent),
        typeof(LanguageMusicComponent),
        typeof(LoginRewardComponent),
        typeof(MaxEnergyComponent),
        typeof(ObtainCoinPerStarComponent),
        typeof(ObtainCoinResultAdComponent),
        typeof(OriginalCoinComponent),
        typeof(ResultAdCoinComponent),
        typeof(ResultInterIntervalComponent),
        typeof(ResultInterPlayTimesComponent),
        typeof(RevivalTimesComponent),
        typeof(RobotComponent),
        typeof(UserTermsComponent),
        typeof(VipCoinAdditionComponent),
        typeof(VipDailyCoinComponent),
        typeof(VipDescriptionComponent),
        typeof(VipFreeEnergyTimeComponent),
        typeof(VipPrivacyPolicyUrlComponent)
    };
}
