/*
 * Declares the components of the UserState context, from which Entitas code generation builds
 * accessors, and listeners for those marked Event. Most are unique and hold one counter, balance
 * or time value. The three Obtain components are not unique; each holds a before and after count
 * of one change. DoWatchCoinAd and DoWatchEnergyAd carry no data and act as flags. DoNotSave is
 * also tagged for the UserInfo and SongRecord contexts, and UserInfoSystem reads it from userInfo.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// A Unique component exists at most once in its context and is read through the context itself.
/// </summary>
[UserState]
[Unique]
public class BattleCounterComponent : IComponent
{
    public int value;
}

[UserState]
[Unique]
[Event(EventTarget.Any)]
public class CoinAdTimesComponent : IComponent
{
    public int value;
}

[UserState]
[Unique]
public class CoinAdWatchTimeComponent : IComponent
{
    public long value;
}

[UserState]
[Unique]
[Event(EventTarget.Any)]
public class CoinComponent : IComponent
{
    public int value;
}

[UserState]
[UserInfo]
[SongRecord]
[Unique]
public class DoNotSaveComponent : IComponent
{
    /// <summary>
    /// When true, UserInfoSystem skips one save and removes this component.
    /// </summary>
    public bool Value;
}


[UserState]
public class DoWatchCoinAdComponent : IComponent
{
}

[UserState]
public class DoWatchEnergyAdComponent : IComponent
{
}


[UserState]

[Unique]
[Event(EventTarget.Any)]
public class EnergyAdTimesComponent : IComponent
{
    /// <summary>
    /// This count is a long, while CoinAdTimes holds an int.
    /// </summary>
    public long value;
}

[UserState]
[Unique]
public class EnergyAdWatchTimeComponent : IComponent
{
    public long value;
}

[UserState]
[Unique]
[Event(EventTarget.Any)]
public class EnergyComponent : IComponent
{
    public int value;
}

[UserState]

[Unique]
[Event(EventTarget.Any)]
public class EnergyTimestampComponent : IComponent
{
    public long value;
}

[UserState]
[Unique]
public class KeyTypesPlayedComponent : IComponent
{
    public int value;
}

[UserState]
[Unique]
public class LoginRewardTimeComponent : IComponent
{
    public long value;
}

[UserState]
[Unique]
public class LuckyBoxComponent : IComponent
{
    public bool value;
}

[UserState]
[Unique]
public class Mp3DelayComponent : IComponent
{
    public int value;
}

/// <summary>
/// Marked Event on Any, so listeners receive both the old and new coin counts.
/// </summary>
[UserState]
[Event(EventTarget.Any)]
public class ObtainCoinComponent : IComponent
{
    public int oriCoinCount;
    public int nowCoinCount;
    /// <summary>
    /// Says which way the coins changed.
    /// </summary>
    public CoinChangeWay useCoinWay;
}

[UserState]
public class ObtainEnergyComponent : IComponent
{
    public int oriEnergyCount;
    public int nowEnergyCount;
}

[UserState]
public class ObtainStarsComponent : IComponent
{
    public int oriStarsCount;
    public int nowStarsCount;
}

[UserState]
[Unique]
public class RegTimeComponent : IComponent
{
    public long value;
}
