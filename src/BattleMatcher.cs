/*
 * Builds one matcher per battle component and caches it, so systems can ask the battle context for
 * groups of entities holding a given component without rebuilding the matcher each time. Each
 * static property checks its own backing field. On the first read it creates an all-of matcher
 * over one component index, attaches the shared name table from BattleComponentsLookup, stores the
 * matcher and returns it. Every later read returns that same instance. The four helpers at the end
 * pass arbitrary index or matcher lists straight to Entitas and cache nothing.
 * DestroyDestroyedBattleSystem, for example, reads the Destroyed property to build its group.
 */
using Entitas;

/// <summary>
/// The class is sealed and every member shown is static, so it works as a holder of matchers and no
/// code here needs an instance of it.
/// </summary>
public sealed class BattleMatcher {

    /// <summary>
    /// Backing cache for AnyBattleStateListener. It stays null until the first read and then keeps
    /// the matcher, because nothing in this class resets it.
    /// </summary>
    static IMatcher<BattleEntity> _matcherAnyBattleStateListener;

    /// <summary>
    /// Uses index 0, the first slot of the battle component table. The matcher accepts an entity
    /// exactly when the entity has that component, whatever else it holds.
    /// </summary>
    public static IMatcher<BattleEntity> AnyBattleStateListener { get {
        // This null check makes construction lazy: the first read takes this branch and builds the
        // matcher, and every later read skips straight to the return.
        if (_matcherAnyBattleStateListener == null) {
            // The cast to the concrete Matcher type is needed because componentNames is set on
            // that class, not on the IMatcher interface that the factory returns.
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(0);
            // The name table lets the matcher print component names instead of bare numbers when
            // it is logged or inspected. Matching itself uses only the index.
            matcher.componentNames = BattleComponentsLookup.componentNames;
            // The field is assigned only after the names are attached, so the cached matcher
            // always carries its names.
            _matcherAnyBattleStateListener = matcher;
        }

        // Returns the cached matcher, so two reads give the same object and any code that compares
        // or keys on it sees one value.
        return _matcherAnyBattleStateListener;
    } }

    static IMatcher<BattleEntity> _matcherAnyComboListener;

    /// <summary>
    /// Index 1. Same lazy pattern, storing into _matcherAnyComboListener on the first read only.
    /// </summary>
    public static IMatcher<BattleEntity> AnyComboListener { get {
        if (_matcherAnyComboListener == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(1);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherAnyComboListener = matcher;
        }

        return _matcherAnyComboListener;
    } }

    static IMatcher<BattleEntity> _matcherAnyMissListener;

    /// <summary>
    /// Index 2. Each property has its own field, so reading this one never builds or alters another
    /// property's matcher.
    /// </summary>
    public static IMatcher<BattleEntity> AnyMissListener { get {
        if (_matcherAnyMissListener == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(2);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherAnyMissListener = matcher;
        }

        return _matcherAnyMissListener;
    } }

    static IMatcher<BattleEntity> _matcherAnyPlayerLifeListener;

    /// <summary>
    /// Index 3. A single-index all-of matcher accepts any entity that holds this component,
    /// regardless of the other components it carries.
    /// </summary>
    public static IMatcher<BattleEntity> AnyPlayerLifeListener { get {
        if (_matcherAnyPlayerLifeListener == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(3);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherAnyPlayerLifeListener = matcher;
        }

        return _matcherAnyPlayerLifeListener;
    } }

    static IMatcher<BattleEntity> _matcherAnyProgressListener;

    /// <summary>
    /// Index 4. Nothing in this class clears the cache, so the matcher built here lasts for the
    /// rest of the run.
    /// </summary>
    public static IMatcher<BattleEntity> AnyProgressListener { get {
        if (_matcherAnyProgressListener == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(4);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherAnyProgressListener = matcher;
        }

        return _matcherAnyProgressListener;
    } }

    static IMatcher<BattleEntity> _matcherAnyScoreListener;

    /// <summary>
    /// Index 5. From index 0 up to MoreHp at 30, the literal rises by one for each property in
    /// declaration order.
    /// </summary>
    public static IMatcher<BattleEntity> AnyScoreListener { get {
        if (_matcherAnyScoreListener == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(5);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherAnyScoreListener = matcher;
        }

        return _matcherAnyScoreListener;
    } }

    static IMatcher<BattleEntity> _matcherAnyStarsListener;

    /// <summary>
    /// Index 6. After the first read, the cost is one null comparison and a return.
    /// </summary>
    public static IMatcher<BattleEntity> AnyStarsListener { get {
        if (_matcherAnyStarsListener == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(6);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherAnyStarsListener = matcher;
        }

        return _matcherAnyStarsListener;
    } }

    static IMatcher<BattleEntity> _matcherAnyVideoLoadingListener;

    /// <summary>
    /// Index 7. Although the names are alike, this slot differs from the one used by the
    /// VideoLoading property further down, which uses 45.
    /// </summary>
    public static IMatcher<BattleEntity> AnyVideoLoadingListener { get {
        if (_matcherAnyVideoLoadingListener == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(7);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherAnyVideoLoadingListener = matcher;
        }

        return _matcherAnyVideoLoadingListener;
    } }

    static IMatcher<BattleEntity> _matcherAsset;

    /// <summary>
    /// Index 8. Only the literal decides which component is matched; the property name is just a
    /// label.
    /// </summary>
    public static IMatcher<BattleEntity> Asset { get {
        if (_matcherAsset == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(8);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherAsset = matcher;
        }

        return _matcherAsset;
    } }

    static IMatcher<BattleEntity> _matcherAudio;

    /// <summary>
    /// Index 9. Trace: the first read finds _matcherAudio null, builds a matcher over index 9,
    /// names it and stores it; the second read finds the field set and returns it directly.
    /// </summary>
    public static IMatcher<BattleEntity> Audio { get {
        if (_matcherAudio == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(9);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherAudio = matcher;
        }

        return _matcherAudio;
    } }

    static IMatcher<BattleEntity> _matcherAudioListener;

    /// <summary>
    /// Index 10. Audio through AudioPlayingRemovedListener sit at consecutive indices 9 to 13.
    /// </summary>
    public static IMatcher<BattleEntity> AudioListener { get {
        if (_matcherAudioListener == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(10);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherAudioListener = matcher;
        }

        return _matcherAudioListener;
    } }

    static IMatcher<BattleEntity> _matcherAudioPlaying;

    /// <summary>
    /// Index 11. If the battle component table is reordered, this literal must move with it, or the
    /// matcher will select a different component.
    /// </summary>
    public static IMatcher<BattleEntity> AudioPlaying { get {
        if (_matcherAudioPlaying == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(11);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherAudioPlaying = matcher;
        }

        return _matcherAudioPlaying;
    } }

    static IMatcher<BattleEntity> _matcherAudioPlayingListener;

    /// <summary>
    /// Index 12. The name printed for this matcher is read from position 12 of the shared table, so
    /// the literal and the table must agree.
    /// </summary>
    public static IMatcher<BattleEntity> AudioPlayingListener { get {
        if (_matcherAudioPlayingListener == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(12);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherAudioPlayingListener = matcher;
        }

        return _matcherAudioPlayingListener;
    } }

    static IMatcher<BattleEntity> _matcherAudioPlayingRemovedListener;

    public static IMatcher<BattleEntity> AudioPlayingRemovedListener { get {
        if (_matcherAudioPlayingRemovedListener == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(13);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherAudioPlayingRemovedListener = matcher;
        }

        return _matcherAudioPlayingRemovedListener;
    } }

    static IMatcher<BattleEntity> _matcherAutoPlay;

    /// <summary>
    /// Index 14. AllOf with one index gives a matcher whose all-of set holds just that number, with
    /// no any-of or none-of part.
    /// </summary>
    public static IMatcher<BattleEntity> AutoPlay { get {
        if (_matcherAutoPlay == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(14);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherAutoPlay = matcher;
        }

        return _matcherAutoPlay;
    } }

    static IMatcher<BattleEntity> _matcherBattleAnyAssetListener;

    public static IMatcher<BattleEntity> BattleAnyAssetListener { get {
        if (_matcherBattleAnyAssetListener == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(15);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherBattleAnyAssetListener = matcher;
        }

        return _matcherBattleAnyAssetListener;
    } }

    static IMatcher<BattleEntity> _matcherBattleDestroyedListener;

    /// <summary>
    /// Index 16. Reading this property instead of calling Matcher.AllOf(16) directly reuses one
    /// instance and keeps the attached names.
    /// </summary>
    public static IMatcher<BattleEntity> BattleDestroyedListener { get {
        if (_matcherBattleDestroyedListener == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(16);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherBattleDestroyedListener = matcher;
        }

        return _matcherBattleDestroyedListener;
    } }

    static IMatcher<BattleEntity> _matcherBattlePositionListener;

    public static IMatcher<BattleEntity> BattlePositionListener { get {
        if (_matcherBattlePositionListener == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(17);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherBattlePositionListener = matcher;
        }

        return _matcherBattlePositionListener;
    } }

    static IMatcher<BattleEntity> _matcherBattleRevivalTimes;

    /// <summary>
    /// Index 18. The cached matcher is shared by every caller, so changing the returned object
    /// through a cast would change it for all of them.
    /// </summary>
    public static IMatcher<BattleEntity> BattleRevivalTimes { get {
        if (_matcherBattleRevivalTimes == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(18);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherBattleRevivalTimes = matcher;
        }

        return _matcherBattleRevivalTimes;
    } }

    static IMatcher<BattleEntity> _matcherBattleState;

    /// <summary>
    /// Index 19. AllOf(BattleState, BattleStep) below would combine this slot with 20.
    /// </summary>
    public static IMatcher<BattleEntity> BattleState { get {
        if (_matcherBattleState == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(19);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherBattleState = matcher;
        }

        return _matcherBattleState;
    } }

    static IMatcher<BattleEntity> _matcherBattleStep;

    public static IMatcher<BattleEntity> BattleStep { get {
        if (_matcherBattleStep == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(20);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherBattleStep = matcher;
        }

        return _matcherBattleStep;
    } }

    static IMatcher<BattleEntity> _matcherBestCombo;

    public static IMatcher<BattleEntity> BestCombo { get {
        if (_matcherBestCombo == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(21);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherBestCombo = matcher;
        }

        return _matcherBestCombo;
    } }

    static IMatcher<BattleEntity> _matcherCombo;

    /// <summary>
    /// Index 22. The similarly named AnyComboListener is a separate slot at 1.
    /// </summary>
    public static IMatcher<BattleEntity> Combo { get {
        if (_matcherCombo == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(22);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherCombo = matcher;
        }

        return _matcherCombo;
    } }

    static IMatcher<BattleEntity> _matcherDeath;

    public static IMatcher<BattleEntity> Death { get {
        if (_matcherDeath == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(23);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherDeath = matcher;
        }

        return _matcherDeath;
    } }

    static IMatcher<BattleEntity> _matcherDestroyed;

    /// <summary>
    /// Index 24. DestroyDestroyedBattleSystem builds its group from this property and destroys
    /// every entity in that group during cleanup.
    /// </summary>
    public static IMatcher<BattleEntity> Destroyed { get {
        if (_matcherDestroyed == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(24);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherDestroyed = matcher;
        }

        return _matcherDestroyed;
    } }

    static IMatcher<BattleEntity> _matcherEndTime;

    public static IMatcher<BattleEntity> EndTime { get {
        if (_matcherEndTime == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(25);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherEndTime = matcher;
        }

        return _matcherEndTime;
    } }

    static IMatcher<BattleEntity> _matcherInGuide;

    /// <summary>
    /// Index 26. Like every property here, it returns a non-null matcher from the first read
    /// onward.
    /// </summary>
    public static IMatcher<BattleEntity> InGuide { get {
        if (_matcherInGuide == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(26);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherInGuide = matcher;
        }

        return _matcherInGuide;
    } }

    static IMatcher<BattleEntity> _matcherLoseHp;

    public static IMatcher<BattleEntity> LoseHp { get {
        if (_matcherLoseHp == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(27);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherLoseHp = matcher;
        }

        return _matcherLoseHp;
    } }

    static IMatcher<BattleEntity> _matcherMainCamera;

    /// <summary>
    /// Index 28. Nothing in this class checks the index against the size of the name table, so the
    /// two must be kept in range together.
    /// </summary>
    public static IMatcher<BattleEntity> MainCamera { get {
        if (_matcherMainCamera == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(28);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherMainCamera = matcher;
        }

        return _matcherMainCamera;
    } }

    static IMatcher<BattleEntity> _matcherMiss;

    public static IMatcher<BattleEntity> Miss { get {
        if (_matcherMiss == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(29);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherMiss = matcher;
        }

        return _matcherMiss;
    } }

    static IMatcher<BattleEntity> _matcherMoreHp;

    /// <summary>
    /// Index 30. This is the last property before the order breaks: the next two properties swap
    /// indices 31 and 32.
    /// </summary>
    public static IMatcher<BattleEntity> MoreHp { get {
        if (_matcherMoreHp == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(30);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherMoreHp = matcher;
        }

        return _matcherMoreHp;
    } }

    static IMatcher<BattleEntity> _matcherPlaySongId;

    public static IMatcher<BattleEntity> PlaySongId { get {
        if (_matcherPlaySongId == null) {
            // Index 32, not 31. PlaySongId is declared before PlayerLife, yet PlayerLife holds 31,
            // so the literal must be read, not inferred from the property's position.
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(32);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherPlaySongId = matcher;
        }

        return _matcherPlaySongId;
    } }

    static IMatcher<BattleEntity> _matcherPlayerLife;

    public static IMatcher<BattleEntity> PlayerLife { get {
        if (_matcherPlayerLife == null) {
            // Index 31, one lower than the PlaySongId matcher above it. Each literal still names
            // its own component slot.
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(31);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherPlayerLife = matcher;
        }

        return _matcherPlayerLife;
    } }

    static IMatcher<BattleEntity> _matcherPosition;

    public static IMatcher<BattleEntity> Position { get {
        if (_matcherPosition == null) {
            // Index 33. From here the sequence again rises by one per property, up to
            // VideoListener at 44.
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(33);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherPosition = matcher;
        }

        return _matcherPosition;
    } }

    static IMatcher<BattleEntity> _matcherProgress;

    public static IMatcher<BattleEntity> Progress { get {
        if (_matcherProgress == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(34);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherProgress = matcher;
        }

        return _matcherProgress;
    } }

    static IMatcher<BattleEntity> _matcherScore;

    /// <summary>
    /// Index 35. The cache and its property are paired by name, so a mismatched field here would
    /// return another property's matcher.
    /// </summary>
    public static IMatcher<BattleEntity> Score { get {
        if (_matcherScore == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(35);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherScore = matcher;
        }

        return _matcherScore;
    } }

    static IMatcher<BattleEntity> _matcherScoreTypeCount;

    public static IMatcher<BattleEntity> ScoreTypeCount { get {
        if (_matcherScoreTypeCount == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(36);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherScoreTypeCount = matcher;
        }

        return _matcherScoreTypeCount;
    } }

    static IMatcher<BattleEntity> _matcherSimulator;

    /// <summary>
    /// Index 37. Like the other properties, the first read allocates once and later reads allocate
    /// nothing.
    /// </summary>
    public static IMatcher<BattleEntity> Simulator { get {
        if (_matcherSimulator == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(37);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherSimulator = matcher;
        }

        return _matcherSimulator;
    } }

    static IMatcher<BattleEntity> _matcherSimulatorListener;

    public static IMatcher<BattleEntity> SimulatorListener { get {
        if (_matcherSimulatorListener == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(38);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherSimulatorListener = matcher;
        }

        return _matcherSimulatorListener;
    } }

    static IMatcher<BattleEntity> _matcherSimulatorSpeedMultiple;

    /// <summary>
    /// Index 39.
    /// </summary>
    public static IMatcher<BattleEntity> SimulatorSpeedMultiple { get {
        if (_matcherSimulatorSpeedMultiple == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(39);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherSimulatorSpeedMultiple = matcher;
        }

        return _matcherSimulatorSpeedMultiple;
    } }

    static IMatcher<BattleEntity> _matcherStars;

    public static IMatcher<BattleEntity> Stars { get {
        if (_matcherStars == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(40);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherStars = matcher;
        }

        return _matcherStars;
    } }

    static IMatcher<BattleEntity> _matcherTotalScore;

    /// <summary>
    /// Index 41.
    /// </summary>
    public static IMatcher<BattleEntity> TotalScore { get {
        if (_matcherTotalScore == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(41);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherTotalScore = matcher;
        }

        return _matcherTotalScore;
    } }

    static IMatcher<BattleEntity> _matcherVideo;

    public static IMatcher<BattleEntity> Video { get {
        if (_matcherVideo == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(42);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherVideo = matcher;
        }

        return _matcherVideo;
    } }

    static IMatcher<BattleEntity> _matcherVideoId;

    /// <summary>
    /// Index 43, one below VideoListener at 44.
    /// </summary>
    public static IMatcher<BattleEntity> VideoId { get {
        if (_matcherVideoId == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(43);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherVideoId = matcher;
        }

        return _matcherVideoId;
    } }

    static IMatcher<BattleEntity> _matcherVideoListener;

    public static IMatcher<BattleEntity> VideoListener { get {
        if (_matcherVideoListener == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(44);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherVideoListener = matcher;
        }

        return _matcherVideoListener;
    } }

    static IMatcher<BattleEntity> _matcherVideoLoadSuccess;

    public static IMatcher<BattleEntity> VideoLoadSuccess { get {
        if (_matcherVideoLoadSuccess == null) {
            // Index 46. VideoLoadSuccess and VideoLoadTimeout take 46 and 47, while VideoLoading,
            // declared after them, takes 45.
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(46);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherVideoLoadSuccess = matcher;
        }

        return _matcherVideoLoadSuccess;
    } }

    static IMatcher<BattleEntity> _matcherVideoLoadTimeout;

    public static IMatcher<BattleEntity> VideoLoadTimeout { get {
        if (_matcherVideoLoadTimeout == null) {
            // Index 47, one past VideoLoadSuccess.
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(47);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherVideoLoadTimeout = matcher;
        }

        return _matcherVideoLoadTimeout;
    } }

    static IMatcher<BattleEntity> _matcherVideoLoading;

    public static IMatcher<BattleEntity> VideoLoading { get {
        if (_matcherVideoLoading == null) {
            // Index 45, lower than the two properties declared just before it, so copying a
            // neighbour and adding one would pick the wrong slot.
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(45);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherVideoLoading = matcher;
        }

        return _matcherVideoLoading;
    } }

    static IMatcher<BattleEntity> _matcherVideoPlayEnd;

    public static IMatcher<BattleEntity> VideoPlayEnd { get {
        if (_matcherVideoPlayEnd == null) {
            // Index 48. After the VideoLoading swap, the order is sequential again through View at
            // 51.
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(48);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherVideoPlayEnd = matcher;
        }

        return _matcherVideoPlayEnd;
    } }

    static IMatcher<BattleEntity> _matcherVideoRemovedListener;

    public static IMatcher<BattleEntity> VideoRemovedListener { get {
        if (_matcherVideoRemovedListener == null) {
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(49);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherVideoRemovedListener = matcher;
        }

        return _matcherVideoRemovedListener;
    } }

    static IMatcher<BattleEntity> _matcherVideoSeekTo;

    public static IMatcher<BattleEntity> VideoSeekTo { get {
        if (_matcherVideoSeekTo == null) {
            // Index 50.
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(50);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherVideoSeekTo = matcher;
        }

        return _matcherVideoSeekTo;
    } }

    static IMatcher<BattleEntity> _matcherView;

    public static IMatcher<BattleEntity> View { get {
        if (_matcherView == null) {
            // Index 51, the highest literal in this class. A new battle component needs its own
            // field, its own property and a literal that matches its slot in the lookup table.
            var matcher = (Matcher<BattleEntity>)Matcher<BattleEntity>.AllOf(51);
            matcher.componentNames = BattleComponentsLookup.componentNames;
            _matcherView = matcher;
        }

        return _matcherView;
    } }

    /// <summary>
    /// Builds a new all-of matcher from raw indices on each call, with nothing cached. An entity
    /// matches only if it has every listed component, so AllOf(19, 20) selects entities that hold
    /// both. This wrapper attaches no component names itself.
    /// </summary>
    public static IAllOfMatcher<BattleEntity> AllOf(params int[] indices) {
        return Matcher<BattleEntity>.AllOf(indices);
    }

    /// <summary>
    /// Combines the indices of several matchers, such as the cached properties above, into one
    /// all-of matcher. For example, AllOf(BattleState, BattleStep) asks for both 19 and 20.
    /// </summary>
    public static IAllOfMatcher<BattleEntity> AllOf(params IMatcher<BattleEntity>[] matchers) {
        return Matcher<BattleEntity>.AllOf(matchers);
    }

    /// <summary>
    /// The any-of counterpart: an entity matches if it has at least one listed component. AnyOf(29,
    /// 23) takes entities holding index 29, index 23, or both.
    /// </summary>
    public static IAnyOfMatcher<BattleEntity> AnyOf(params int[] indices) {
        return Matcher<BattleEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Unions the indices of the given matchers into one any-of matcher. Like the other helpers, it
    /// returns a new object per call rather than a cached one.
    /// </summary>
    public static IAnyOfMatcher<BattleEntity> AnyOf(params IMatcher<BattleEntity>[] matchers) {
        return Matcher<BattleEntity>.AnyOf(matchers);
    }
}
