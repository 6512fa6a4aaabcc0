using UnityEngine;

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
