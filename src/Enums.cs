using UnityEngine;

/// <summary>
/// Steps of starting a battle, in the order BattleStepSystem runs them.
/// </summary>
public enum BattleStep
{
    ValidateSongId = 0,
    CheckEnerge = 1,
    CheckSongAssets = 2,
    AddBattleUI = 3,
    LoadAudio = 4,
    LoadVideo = 5,
    PrepareBattle = 6,
    StartBattle = 7,
}

public enum BillingModelType
{
    SkuDetailModel = 0,
    PurchaseModel = 1,
}

/// <summary>
/// The value is the index of the cell prefab in the song list view; the collection list uses 0
/// for every row.
/// </summary>
public enum CellType
{
    LvSongCellBody = 0,
    LvSongCellHead = 1,
    LvSongCellTail = 2,
    PaidSongCell = 3,
}

public enum CoinChangeWay
{
    BattleReward = 0,
    BuySong = 1,
    CoinAd = 2,
    ResultAd = 3,
    LuckyBoxAd = 4,
    DailyReward = 5,
    LoginReward = 6,
}

/// <summary>
/// The value is the score a hit earns, so a lower value is a worse rating and NONE is a miss.
/// </summary>
public enum ComboType
{
    NONE = 0,
    GOOD = 1,
    GREAT = 2,
    PERFECT = 3,
}

public enum FileType
{
    DORMEZO = 0,
    MP3 = 1,
}

public enum GameObjType
{
    FlyCoin = 0,
    CoinEffect = 1,
}

/// <summary>
/// Numeric values are likely stored in song data, so existing numbers must not be reassigned.
/// </summary>
public enum KeyType
{
    EMPTY = 0,
    SINGLE = 1,
    DOUBLE = 2,
    LONG = 3,
    SINGLE_SWIPING = 4,
    LONG_SWIPING = 5,
    LINK_KEY_HEADER = 6,
    KEY_SUB = 7,
    BEND_KEY_HEADER = 8,
}

public enum PillarTypes
{
    Cylinder = 0,
    Box = 1,
}

[System.Serializable]
public struct PrefabSettings
{
    public GameObject CylPrefab;
    public GameObject BoxPrefab;
}

/// <summary>
/// Each value equals its sample count, so a member can be cast straight to int, for example Hz512
/// gives 512.
/// </summary>
public enum SampleRates
{
    Hz128 = 128,
    Hz256 = 256,
    Hz512 = 512,
    Hz1024 = 1024,
    Hz2048 = 2048,
}

public enum Shapes
{
    Wall = 0,
    HalfCircle = 1,
    Circle = 2,
    Line = 3,
}

public enum SongType
{
    NONE = 0,
    CLASSICAL = 1,
}

public enum Status
{
    DOWNLOADING = 0,
    DOWNLOADED = 1,
    ERROR = 2,
}

public enum UiType
{
    PANEL = 1,
    POPUP = 2,
    TOAST = 3,
}
