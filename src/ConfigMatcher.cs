/*
 * Provides one cached matcher per Config component, each accepting entities that have that single
 * component, plus AllOf and AnyOf helpers for building combined matchers. On first read, each
 * property builds an all-of matcher over one ConfigComponentsLookup index, attaches the lookup's
 * component names, stores it in its own static field and returns it; every later read returns that
 * stored object. Contexts.InitializeEntityIndices hands the groups of the LanguageMusic and Robot
 * matchers to the config context's primary indexes, so those two properties are first read while a
 * Contexts is being constructed.
 */
using Entitas;

/// <summary>
/// Cached single-component matchers for the Config context, built on first read.
/// </summary>
public sealed class ConfigMatcher {

    /// <summary>
    /// Null until AddCoinByWatchAd is first read; only that getter assigns it, and no shown code
    /// resets it.
    /// </summary>
    static IMatcher<ConfigEntity> _matcherAddCoinByWatchAd;

    /// <summary>
    /// The first read builds the matcher and every later read returns that same object, so two
    /// callers comparing the results by reference get true.
    /// </summary>
    public static IMatcher<ConfigEntity> AddCoinByWatchAd {
        get {
            if (_matcherAddCoinByWatchAd == null) {
                // Matcher<ConfigEntity>.AllOf returns its concrete Matcher typed as IAllOfMatcher,
                // which does not expose componentNames; the cast is what reaches the setter used
                // on the next line.
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.AddCoinByWatchAd);
                // With names attached, the matcher's text form lists component names instead of
                // bare indices; this relies on each ConfigComponentsLookup index pointing at its
                // own entry in componentNames.
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                // The field is written only after the names are attached, so the cache never hands
                // out a matcher that is missing them.
                _matcherAddCoinByWatchAd = matcher;
            }

            return _matcherAddCoinByWatchAd;
        }
    }

    /// <summary>
    /// Same lazy cache for the AddEnergyByWatchAd index; each property owns its field, so reading
    /// one never builds another.
    /// </summary>
    static IMatcher<ConfigEntity> _matcherAddEnergyByWatchAd;

    public static IMatcher<ConfigEntity> AddEnergyByWatchAd {
        get {
            if (_matcherAddEnergyByWatchAd == null) {
                // Accepts only entities holding this one component; to also require a second one,
                // combine through AllOf(params IMatcher) below instead of changing this shared
                // instance.
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.AddEnergyByWatchAd);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherAddEnergyByWatchAd = matcher;
            }

            return _matcherAddEnergyByWatchAd;
        }
    }

    static IMatcher<ConfigEntity> _matcherAddLifeAdStartIndex;

    public static IMatcher<ConfigEntity> AddLifeAdStartIndex {
        get {
            if (_matcherAddLifeAdStartIndex == null) {
                // All-of means every listed index must be present, so an entity drops out of any
                // group built from this matcher as soon as this component is removed.
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.AddLifeAdStartIndex);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherAddLifeAdStartIndex = matcher;
            }

            return _matcherAddLifeAdStartIndex;
        }
    }

    static IMatcher<ConfigEntity> _matcherAddLifeByWatchAd;

    public static IMatcher<ConfigEntity> AddLifeByWatchAd {
        get {
            if (_matcherAddLifeByWatchAd == null) {
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.AddLifeByWatchAd);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherAddLifeByWatchAd = matcher;
            }

            return _matcherAddLifeByWatchAd;
        }
    }

    static IMatcher<ConfigEntity> _matcherCoinAdMaxTimes;

    public static IMatcher<ConfigEntity> CoinAdMaxTimes {
        get {
            if (_matcherCoinAdMaxTimes == null) {
                // The index is a compile-time constant from ConfigComponentsLookup, so removing
                // that constant breaks this line at build time rather than at run time.
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.CoinAdMaxTimes);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherCoinAdMaxTimes = matcher;
            }

            return _matcherCoinAdMaxTimes;
        }
    }

    static IMatcher<ConfigEntity> _matcherCoinAdRecoverTime;

    public static IMatcher<ConfigEntity> CoinAdRecoverTime {
        get {
            if (_matcherCoinAdRecoverTime == null) {
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.CoinAdRecoverTime);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherCoinAdRecoverTime = matcher;
            }

            return _matcherCoinAdRecoverTime;
        }
    }

    /// <summary>
    /// Accepts entities that carry ConfigDestroyedListenerComponent; having the component says
    /// nothing about its list, which may still be null on a matched entity.
    /// </summary>
    static IMatcher<ConfigEntity> _matcherConfigDestroyedListener;

    public static IMatcher<ConfigEntity> ConfigDestroyedListener {
        get {
            if (_matcherConfigDestroyedListener == null) {
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.ConfigDestroyedListener);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherConfigDestroyedListener = matcher;
            }

            return _matcherConfigDestroyedListener;
        }
    }

    /// <summary>
    /// Reading any of these properties only fills its own cache; it creates no group and touches no
    /// context.
    /// </summary>
    static IMatcher<ConfigEntity> _matcherDailyCoin;

    public static IMatcher<ConfigEntity> DailyCoin {
        get {
            if (_matcherDailyCoin == null) {
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.DailyCoin);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherDailyCoin = matcher;
            }

            return _matcherDailyCoin;
        }
    }

    static IMatcher<ConfigEntity> _matcherDestroyed;

    /// <summary>
    /// Accepts entities marked Destroyed; AllOf(Destroyed, ConfigDestroyedListener) narrows this to
    /// destroyed entities that also hold a subscriber list.
    /// </summary>
    public static IMatcher<ConfigEntity> Destroyed {
        get {
            if (_matcherDestroyed == null) {
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.Destroyed);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherDestroyed = matcher;
            }

            return _matcherDestroyed;
        }
    }

    static IMatcher<ConfigEntity> _matcherEnergyAdMaxTimes;

    public static IMatcher<ConfigEntity> EnergyAdMaxTimes {
        get {
            if (_matcherEnergyAdMaxTimes == null) {
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.EnergyAdMaxTimes);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherEnergyAdMaxTimes = matcher;
            }

            return _matcherEnergyAdMaxTimes;
        }
    }

    static IMatcher<ConfigEntity> _matcherEnergyAdRecoverTime;

    public static IMatcher<ConfigEntity> EnergyAdRecoverTime {
        get {
            if (_matcherEnergyAdRecoverTime == null) {
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.EnergyAdRecoverTime);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherEnergyAdRecoverTime = matcher;
            }

            return _matcherEnergyAdRecoverTime;
        }
    }

    static IMatcher<ConfigEntity> _matcherEnergyRecoverTime;

    /// <summary>
    /// Matchers compare equal by their index sets, so GetGroup with this cached matcher and
    /// GetGroup with a fresh AllOf over the same index return the same group.
    /// </summary>
    public static IMatcher<ConfigEntity> EnergyRecoverTime {
        get {
            if (_matcherEnergyRecoverTime == null) {
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.EnergyRecoverTime);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherEnergyRecoverTime = matcher;
            }

            return _matcherEnergyRecoverTime;
        }
    }

    static IMatcher<ConfigEntity> _matcherLanguageMusic;

    /// <summary>
    /// InitializeEntityIndices builds the LanguageMusic primary index on this matcher's group,
    /// keyed by LanguageMusicComponent.tid, so no two entities this matcher accepts may share a
    /// tid.
    /// </summary>
    public static IMatcher<ConfigEntity> LanguageMusic {
        get {
            if (_matcherLanguageMusic == null) {
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.LanguageMusic);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherLanguageMusic = matcher;
            }

            return _matcherLanguageMusic;
        }
    }

    static IMatcher<ConfigEntity> _matcherLoginReward;

    public static IMatcher<ConfigEntity> LoginReward {
        get {
            if (_matcherLoginReward == null) {
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.LoginReward);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherLoginReward = matcher;
            }

            return _matcherLoginReward;
        }
    }

    /// <summary>
    /// MaxEnergy follows the same four steps: null check, build over one index, attach names,
    /// store.
    /// </summary>
    static IMatcher<ConfigEntity> _matcherMaxEnergy;

    public static IMatcher<ConfigEntity> MaxEnergy {
        get {
            if (_matcherMaxEnergy == null) {
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.MaxEnergy);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherMaxEnergy = matcher;
            }

            return _matcherMaxEnergy;
        }
    }

    static IMatcher<ConfigEntity> _matcherObtainCoinPerStar;

    public static IMatcher<ConfigEntity> ObtainCoinPerStar {
        get {
            if (_matcherObtainCoinPerStar == null) {
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.ObtainCoinPerStar);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherObtainCoinPerStar = matcher;
            }

            return _matcherObtainCoinPerStar;
        }
    }

    static IMatcher<ConfigEntity> _matcherObtainCoinResultAd;

    public static IMatcher<ConfigEntity> ObtainCoinResultAd {
        get {
            if (_matcherObtainCoinResultAd == null) {
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.ObtainCoinResultAd);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherObtainCoinResultAd = matcher;
            }

            return _matcherObtainCoinResultAd;
        }
    }

    static IMatcher<ConfigEntity> _matcherOriginalCoin;

    public static IMatcher<ConfigEntity> OriginalCoin {
        get {
            if (_matcherOriginalCoin == null) {
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.OriginalCoin);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherOriginalCoin = matcher;
            }

            return _matcherOriginalCoin;
        }
    }

    static IMatcher<ConfigEntity> _matcherResultAdCoin;

    public static IMatcher<ConfigEntity> ResultAdCoin {
        get {
            if (_matcherResultAdCoin == null) {
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.ResultAdCoin);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherResultAdCoin = matcher;
            }

            return _matcherResultAdCoin;
        }
    }

    static IMatcher<ConfigEntity> _matcherResultInterInterval;

    public static IMatcher<ConfigEntity> ResultInterInterval {
        get {
            if (_matcherResultInterInterval == null) {
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.ResultInterInterval);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherResultInterInterval = matcher;
            }

            return _matcherResultInterInterval;
        }
    }

    static IMatcher<ConfigEntity> _matcherResultInterPlayTimes;

    public static IMatcher<ConfigEntity> ResultInterPlayTimes {
        get {
            if (_matcherResultInterPlayTimes == null) {
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.ResultInterPlayTimes);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherResultInterPlayTimes = matcher;
            }

            return _matcherResultInterPlayTimes;
        }
    }

    static IMatcher<ConfigEntity> _matcherRevivalTimes;

    public static IMatcher<ConfigEntity> RevivalTimes {
        get {
            if (_matcherRevivalTimes == null) {
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.RevivalTimes);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherRevivalTimes = matcher;
            }

            return _matcherRevivalTimes;
        }
    }

    static IMatcher<ConfigEntity> _matcherRobot;

    /// <summary>
    /// Backs the config context's Robot primary index, keyed by RobotComponent.uid;
    /// GetEntityWithRobot only finds entities that this matcher accepts.
    /// </summary>
    public static IMatcher<ConfigEntity> Robot {
        get {
            if (_matcherRobot == null) {
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.Robot);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherRobot = matcher;
            }

            return _matcherRobot;
        }
    }

    static IMatcher<ConfigEntity> _matcherUserTerms;

    public static IMatcher<ConfigEntity> UserTerms {
        get {
            if (_matcherUserTerms == null) {
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.UserTerms);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherUserTerms = matcher;
            }

            return _matcherUserTerms;
        }
    }

    static IMatcher<ConfigEntity> _matcherVipCoinAddition;

    public static IMatcher<ConfigEntity> VipCoinAddition {
        get {
            if (_matcherVipCoinAddition == null) {
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.VipCoinAddition);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherVipCoinAddition = matcher;
            }

            return _matcherVipCoinAddition;
        }
    }

    /// <summary>
    /// After the first read, each getter costs one null check and a field read.
    /// </summary>
    static IMatcher<ConfigEntity> _matcherVipDailyCoin;

    public static IMatcher<ConfigEntity> VipDailyCoin {
        get {
            if (_matcherVipDailyCoin == null) {
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.VipDailyCoin);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherVipDailyCoin = matcher;
            }

            return _matcherVipDailyCoin;
        }
    }

    static IMatcher<ConfigEntity> _matcherVipDescription;

    public static IMatcher<ConfigEntity> VipDescription {
        get {
            if (_matcherVipDescription == null) {
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.VipDescription);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherVipDescription = matcher;
            }

            return _matcherVipDescription;
        }
    }

    static IMatcher<ConfigEntity> _matcherVipFreeEnergyTime;

    public static IMatcher<ConfigEntity> VipFreeEnergyTime {
        get {
            if (_matcherVipFreeEnergyTime == null) {
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.VipFreeEnergyTime);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherVipFreeEnergyTime = matcher;
            }

            return _matcherVipFreeEnergyTime;
        }
    }

    static IMatcher<ConfigEntity> _matcherVipPrivacyPolicyUrl;

    /// <summary>
    /// This is the last single-component property; a new Config component needs its own constant in
    /// ConfigComponentsLookup and a property here with its own static field, built in the same
    /// steps.
    /// </summary>
    public static IMatcher<ConfigEntity> VipPrivacyPolicyUrl {
        get {
            if (_matcherVipPrivacyPolicyUrl == null) {
                var matcher = (Matcher<ConfigEntity>)Matcher<ConfigEntity>.AllOf(ConfigComponentsLookup.VipPrivacyPolicyUrl);
                matcher.componentNames = ConfigComponentsLookup.componentNames;
                _matcherVipPrivacyPolicyUrl = matcher;
            }

            return _matcherVipPrivacyPolicyUrl;
        }
    }

    /// <summary>
    /// Builds a new, uncached matcher on every call and, unlike the properties above, leaves
    /// componentNames unset; AllOf(ConfigComponentsLookup.MaxEnergy,
    /// ConfigComponentsLookup.DailyCoin) accepts only entities that have both components.
    /// </summary>
    public static IAllOfMatcher<ConfigEntity> AllOf(params int[] indices) {
        return Matcher<ConfigEntity>.AllOf(indices);
    }

    /// <summary>
    /// Merges the indices of the given matchers, so AllOf(MaxEnergy, DailyCoin) over the cached
    /// properties requires the same two components as the index form above.
    /// </summary>
    public static IAllOfMatcher<ConfigEntity> AllOf(params IMatcher<ConfigEntity>[] matchers) {
        return Matcher<ConfigEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Accepts an entity holding at least one listed index;
    /// AnyOf(ConfigComponentsLookup.VipDailyCoin, ConfigComponentsLookup.DailyCoin) matches an
    /// entity holding either one or both.
    /// </summary>
    public static IAnyOfMatcher<ConfigEntity> AnyOf(params int[] indices) {
        return Matcher<ConfigEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Same any-of rule, with the indices taken from existing matchers and merged into one list.
    /// </summary>
    public static IAnyOfMatcher<ConfigEntity> AnyOf(params IMatcher<ConfigEntity>[] matchers) {
        return Matcher<ConfigEntity>.AnyOf(matchers);
    }
}
