/*
 * Builds one cached matcher for each of the 35 component indices, 0 through 34, so callers can
 * filter UserStateEntity instances with Entitas, and also offers thin wrappers for compound
 * matchers. On first read, each property calls Matcher<UserStateEntity>.AllOf with one fixed index
 * and attaches UserStateComponentsLookup.componentNames so the matcher prints readable names. It
 * then stores the matcher in its own private static field and returns that same instance on every
 * later read. The four static methods pass their arguments straight to Matcher<UserStateEntity>
 * and add no names or caching. The only shared state is the 35 static fields, and the properties
 * can be read in any order.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Every property follows the same pattern: test the field for null, build the matcher, cast it,
/// attach the names, store it, return it. A new property therefore needs a fresh index that no
/// other property uses, a matching private field, and the same four steps. Reusing an index would
/// give two properties the same match rule.
/// </summary>
public sealed class UserStateMatcher {

    /// <summary>
    /// Matches any entity that has the component at index 0. The first read builds the matcher and
    /// every later read returns the stored one, so each caller gets one shared instance.
    /// </summary>
    public static IMatcher<UserStateEntity> AnyCoinAdTimesListener {
        get {
            // The null check is the only guard on the cache. A null field means nothing has been
            // built yet, so the branch runs on first access and the cached value is returned from
            // then on.
            if (_matcherAnyCoinAdTimesListener == null) {
                // AllOf returns the IAllOfMatcher interface, and componentNames sits on the
                // concrete Matcher<UserStateEntity> class, so the cast is needed before the names
                // can be set. With index 0 alone, an entity matches exactly when it holds
                // component 0.
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(0);
                // The names array only affects how the matcher describes itself, for example when
                // it is printed. Which entities match depends on the index alone, so leaving this
                // step out would change the text, not the results.
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                // The field is assigned only after the names are set, so every later read finds a
                // fully prepared matcher.
                _matcherAnyCoinAdTimesListener = matcher;
            }
            // After the first call this is the only line that runs, so repeated reads cost one
            // null check and no allocation.
            return _matcherAnyCoinAdTimesListener;
        }
    }
    /// <summary>
    /// Same pattern on index 1: an entity matches when it holds component 1.
    /// </summary>
    public static IMatcher<UserStateEntity> AnyCoinListener {
        get {
            if (_matcherAnyCoinListener == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(1);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherAnyCoinListener = matcher;
            }
            return _matcherAnyCoinListener;
        }
    }
    /// <summary>
    /// Index 2. Each property's index is the literal passed to AllOf and must stay in step with the
    /// position of that component in UserStateComponentsLookup.componentNames, or the printed name
    /// will label a different component.
    /// </summary>
    public static IMatcher<UserStateEntity> AnyEnergyAdTimesListener {
        get {
            if (_matcherAnyEnergyAdTimesListener == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(2);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherAnyEnergyAdTimesListener = matcher;
            }
            return _matcherAnyEnergyAdTimesListener;
        }
    }
    /// <summary>
    /// Index 3. Like every property here, it matches on one component and ignores all others on the
    /// entity.
    /// </summary>
    public static IMatcher<UserStateEntity> AnyEnergyListener {
        get {
            if (_matcherAnyEnergyListener == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(3);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherAnyEnergyListener = matcher;
            }
            return _matcherAnyEnergyListener;
        }
    }
    /// <summary>
    /// Index 4, the fifth matcher in this block of eight properties, which use indices 0 through 7.
    /// </summary>
    public static IMatcher<UserStateEntity> AnyEnergyTimestampListener {
        get {
            if (_matcherAnyEnergyTimestampListener == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(4);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherAnyEnergyTimestampListener = matcher;
            }
            return _matcherAnyEnergyTimestampListener;
        }
    }
    /// <summary>
    /// Index 5. The matcher is built the same way as the others and differs only in its literal and
    /// backing field.
    /// </summary>
    public static IMatcher<UserStateEntity> AnyObtainCoinListener {
        get {
            if (_matcherAnyObtainCoinListener == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(5);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherAnyObtainCoinListener = matcher;
            }
            return _matcherAnyObtainCoinListener;
        }
    }
    /// <summary>
    /// Index 6. Each property writes only its own field, so reading one never builds or touches
    /// another.
    /// </summary>
    public static IMatcher<UserStateEntity> AnyTotalPlayTimesListener {
        get {
            if (_matcherAnyTotalPlayTimesListener == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(6);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherAnyTotalPlayTimesListener = matcher;
            }
            return _matcherAnyTotalPlayTimesListener;
        }
    }
    /// <summary>
    /// Index 7, the last of the first block of eight.
    /// </summary>
    public static IMatcher<UserStateEntity> AnyTotalStarsListener {
        get {
            if (_matcherAnyTotalStarsListener == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(7);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherAnyTotalStarsListener = matcher;
            }
            return _matcherAnyTotalStarsListener;
        }
    }

    /// <summary>
    /// Index 8 begins the second block, which runs through index 34 without gaps.
    /// </summary>
    public static IMatcher<UserStateEntity> BattleCounter {
        get {
            if (_matcherBattleCounter == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(8);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherBattleCounter = matcher;
            }
            return _matcherBattleCounter;
        }
    }
    /// <summary>
    /// Index 9. An entity holding components 9 and 11 matches both this matcher and Coin, because
    /// each checks only its own index.
    /// </summary>
    public static IMatcher<UserStateEntity> CoinAdTimes {
        get {
            if (_matcherCoinAdTimes == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(9);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherCoinAdTimes = matcher;
            }
            return _matcherCoinAdTimes;
        }
    }
    public static IMatcher<UserStateEntity> CoinAdWatchTime {
        get {
            if (_matcherCoinAdWatchTime == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(10);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherCoinAdWatchTime = matcher;
            }
            return _matcherCoinAdWatchTime;
        }
    }
    /// <summary>
    /// Index 11. An entity that lacks component 11 is left out of anything filtered with this
    /// matcher, even if it holds every other component.
    /// </summary>
    public static IMatcher<UserStateEntity> Coin {
        get {
            if (_matcherCoin == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(11);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherCoin = matcher;
            }
            return _matcherCoin;
        }
    }
    /// <summary>
    /// Index 12. The lazy build runs once per process: after this field is set, the block inside
    /// the if is never entered again.
    /// </summary>
    public static IMatcher<UserStateEntity> Destroyed {
        get {
            if (_matcherDestroyed == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(12);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherDestroyed = matcher;
            }
            return _matcherDestroyed;
        }
    }

    /// <summary>
    /// Index 13.
    /// </summary>
    public static IMatcher<UserStateEntity> DoNotSave {
        get {
            if (_matcherDoNotSave == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(13);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherDoNotSave = matcher;
            }
            return _matcherDoNotSave;
        }
    }
    /// <summary>
    /// Index 14. Combining this with other properties through the AllOf or AnyOf wrappers below
    /// yields a new matcher and leaves this cached one unchanged.
    /// </summary>
    public static IMatcher<UserStateEntity> DoWatchCoinAd {
        get {
            if (_matcherDoWatchCoinAd == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(14);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherDoWatchCoinAd = matcher;
            }
            return _matcherDoWatchCoinAd;
        }
    }
    public static IMatcher<UserStateEntity> DoWatchEnergyAd {
        get {
            if (_matcherDoWatchEnergyAd == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(15);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherDoWatchEnergyAd = matcher;
            }
            return _matcherDoWatchEnergyAd;
        }
    }
    /// <summary>
    /// Index 16.
    /// </summary>
    public static IMatcher<UserStateEntity> EnergyAdTimes {
        get {
            if (_matcherEnergyAdTimes == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(16);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherEnergyAdTimes = matcher;
            }
            return _matcherEnergyAdTimes;
        }
    }
    public static IMatcher<UserStateEntity> EnergyAdWatchTime {
        get {
            if (_matcherEnergyAdWatchTime == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(17);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherEnergyAdWatchTime = matcher;
            }
            return _matcherEnergyAdWatchTime;
        }
    }
    /// <summary>
    /// Index 18.
    /// </summary>
    public static IMatcher<UserStateEntity> Energy {
        get {
            if (_matcherEnergy == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(18);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherEnergy = matcher;
            }
            return _matcherEnergy;
        }
    }
    /// <summary>
    /// Index 19, the last index before the third run of properties.
    /// </summary>
    public static IMatcher<UserStateEntity> EnergyTimestamp {
        get {
            if (_matcherEnergyTimestamp == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(19);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherEnergyTimestamp = matcher;
            }
            return _matcherEnergyTimestamp;
        }
    }

    /// <summary>
    /// Index 20.
    /// </summary>
    public static IMatcher<UserStateEntity> KeyTypesPlayed {
        get {
            if (_matcherKeyTypesPlayed == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(20);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherKeyTypesPlayed = matcher;
            }
            return _matcherKeyTypesPlayed;
        }
    }
    public static IMatcher<UserStateEntity> LoginRewardTime {
        get {
            if (_matcherLoginRewardTime == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(21);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherLoginRewardTime = matcher;
            }
            return _matcherLoginRewardTime;
        }
    }
    public static IMatcher<UserStateEntity> LuckyBox {
        get {
            if (_matcherLuckyBox == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(22);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherLuckyBox = matcher;
            }
            return _matcherLuckyBox;
        }
    }
    /// <summary>
    /// Index 23.
    /// </summary>
    public static IMatcher<UserStateEntity> Mp3Delay {
        get {
            if (_matcherMp3Delay == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(23);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherMp3Delay = matcher;
            }
            return _matcherMp3Delay;
        }
    }
    
    /// <summary>
    /// Index 24.
    /// </summary>
    public static IMatcher<UserStateEntity> ObtainCoin {
        get {
            if (_matcherObtainCoin == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(24);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherObtainCoin = matcher;
            }
            return _matcherObtainCoin;
        }
    }
    public static IMatcher<UserStateEntity> ObtainEnergy {
        get {
            if (_matcherObtainEnergy == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(25);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherObtainEnergy = matcher;
            }
            return _matcherObtainEnergy;
        }
    }
    public static IMatcher<UserStateEntity> ObtainStars {
        get {
            if (_matcherObtainStars == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(26);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherObtainStars = matcher;
            }
            return _matcherObtainStars;
        }
    }
    /// <summary>
    /// Index 27.
    /// </summary>
    public static IMatcher<UserStateEntity> RegTime {
        get {
            if (_matcherRegTime == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(27);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherRegTime = matcher;
            }
            return _matcherRegTime;
        }
    }
    public static IMatcher<UserStateEntity> TotalPlayTimes {
        get {
            if (_matcherTotalPlayTimes == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(28);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherTotalPlayTimes = matcher;
            }
            return _matcherTotalPlayTimes;
        }
    }

    /// <summary>
    /// Index 29.
    /// </summary>
    public static IMatcher<UserStateEntity> TotalStars {
        get {
            if (_matcherTotalStars == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(29);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherTotalStars = matcher;
            }
            return _matcherTotalStars;
        }
    }
    public static IMatcher<UserStateEntity> TrialListen {
        get {
            if (_matcherTrialListen == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(30);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherTrialListen = matcher;
            }
            return _matcherTrialListen;
        }
    }
    /// <summary>
    /// Index 31.
    /// </summary>
    public static IMatcher<UserStateEntity> UserStateDestroyedListener {
        get {
            if (_matcherUserStateDestroyedListener == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(31);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherUserStateDestroyedListener = matcher;
            }
            return _matcherUserStateDestroyedListener;
        }
    }
    public static IMatcher<UserStateEntity> UserVipFreeEnergyTime {
        get {
            if (_matcherUserVipFreeEnergyTime == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(32);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherUserVipFreeEnergyTime = matcher;
            }
            return _matcherUserVipFreeEnergyTime;
        }
    }
    /// <summary>
    /// Index 33.
    /// </summary>
    public static IMatcher<UserStateEntity> VibrateSetting {
        get {
            if (_matcherVibrateSetting == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(33);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherVibrateSetting = matcher;
            }
            return _matcherVibrateSetting;
        }
    }
    /// <summary>
    /// Index 34, the highest index used here. A component added with index 35 would need its own
    /// property and field following this same pattern.
    /// </summary>
    public static IMatcher<UserStateEntity> YoutubeDelay {
        get {
            if (_matcherYoutubeDelay == null) {
                var matcher = (Matcher<UserStateEntity>)Matcher<UserStateEntity>.AllOf(34);
                matcher.componentNames = UserStateComponentsLookup.componentNames;
                _matcherYoutubeDelay = matcher;
            }
            return _matcherYoutubeDelay;
        }
    }
    
    /// <summary>
    /// Backing fields for the properties, one each, all null until their property is first read.
    /// Each is written in exactly one place, its property getter.
    /// </summary>
    private static IMatcher<UserStateEntity> _matcherAnyCoinAdTimesListener;
    private static IMatcher<UserStateEntity> _matcherAnyCoinListener;
    private static IMatcher<UserStateEntity> _matcherAnyEnergyAdTimesListener;
    private static IMatcher<UserStateEntity> _matcherAnyEnergyListener;
    private static IMatcher<UserStateEntity> _matcherAnyEnergyTimestampListener;
    private static IMatcher<UserStateEntity> _matcherAnyObtainCoinListener;
    private static IMatcher<UserStateEntity> _matcherAnyTotalPlayTimesListener;
    private static IMatcher<UserStateEntity> _matcherAnyTotalStarsListener;

    /// <summary>
    /// Fields for indices 8 through 12.
    /// </summary>
    private static IMatcher<UserStateEntity> _matcherBattleCounter;
    private static IMatcher<UserStateEntity> _matcherCoinAdTimes;
    private static IMatcher<UserStateEntity> _matcherCoinAdWatchTime;
    private static IMatcher<UserStateEntity> _matcherCoin;
    private static IMatcher<UserStateEntity> _matcherDestroyed;

    /// <summary>
    /// Fields for indices 13 through 19.
    /// </summary>
    private static IMatcher<UserStateEntity> _matcherDoNotSave;
    private static IMatcher<UserStateEntity> _matcherDoWatchCoinAd;
    private static IMatcher<UserStateEntity> _matcherDoWatchEnergyAd;
    private static IMatcher<UserStateEntity> _matcherEnergyAdTimes;
    private static IMatcher<UserStateEntity> _matcherEnergyAdWatchTime;
    private static IMatcher<UserStateEntity> _matcherEnergy;
    private static IMatcher<UserStateEntity> _matcherEnergyTimestamp;

    /// <summary>
    /// Fields for indices 20 through 34.
    /// </summary>
    private static IMatcher<UserStateEntity> _matcherKeyTypesPlayed;
    private static IMatcher<UserStateEntity> _matcherLoginRewardTime;
    private static IMatcher<UserStateEntity> _matcherLuckyBox;
    private static IMatcher<UserStateEntity> _matcherMp3Delay;
    private static IMatcher<UserStateEntity> _matcherObtainCoin;
    private static IMatcher<UserStateEntity> _matcherObtainEnergy;
    private static IMatcher<UserStateEntity> _matcherObtainStars;
    private static IMatcher<UserStateEntity> _matcherRegTime;
    private static IMatcher<UserStateEntity> _matcherTotalPlayTimes;
    private static IMatcher<UserStateEntity> _matcherTotalStars;
    private static IMatcher<UserStateEntity> _matcherTrialListen;
    private static IMatcher<UserStateEntity> _matcherUserStateDestroyedListener;
    private static IMatcher<UserStateEntity> _matcherUserVipFreeEnergyTime;
    private static IMatcher<UserStateEntity> _matcherVibrateSetting;
    private static IMatcher<UserStateEntity> _matcherYoutubeDelay;

    /// <summary>
    /// Builds a new matcher that requires every listed component index. Unlike the properties, it
    /// is neither cached nor given names by this class. For example, AllOf(11, 18) matches only
    /// entities holding both component 11 and component 18.
    /// </summary>
    public static Entitas.IAllOfMatcher<UserStateEntity> AllOf(params int[] indices)
    {
        // Each call returns a new matcher object, so callers that need the same matcher repeatedly
        // should keep the result.
        return Entitas.Matcher<UserStateEntity>.AllOf(indices);
    }

    /// <summary>
    /// Combines the component indices of the given matchers into one all-of matcher. For example,
    /// AllOf(Coin, Energy) requires indices 11 and 18, as AllOf(11, 18) does.
    /// </summary>
    public static Entitas.IAllOfMatcher<UserStateEntity> AllOf(params Entitas.IMatcher<UserStateEntity>[] matchers)
    {
        return Entitas.Matcher<UserStateEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Builds a matcher that accepts an entity holding at least one of the listed indices. For
    /// example, AnyOf(9, 16) matches an entity holding component 9, component 16 or both.
    /// </summary>
    public static Entitas.IAnyOfMatcher<UserStateEntity> AnyOf(params int[] indices)
    {
        return Entitas.Matcher<UserStateEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Joins the indices of the given matchers into one any-of rule, so AnyOf(CoinAdTimes,
    /// EnergyAdTimes) behaves like AnyOf(9, 16).
    /// </summary>
    public static Entitas.IAnyOfMatcher<UserStateEntity> AnyOf(params Entitas.IMatcher<UserStateEntity>[] matchers)
    {
        // Like the other three wrappers, this only forwards to the library and keeps no reference
        // to the result.
        return Entitas.Matcher<UserStateEntity>.AnyOf(matchers);
    }
}
