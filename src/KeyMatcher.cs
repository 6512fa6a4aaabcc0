/// <summary>
/// Exposes one lazily built, single-index AllOf matcher per Key component, plus pass-through
/// factories for combined AllOf and AnyOf matchers. Each property follows the same path: on first
/// read its static field is null, so it asks Entitas for an AllOf matcher on the component's
/// KeyComponentsLookup index. It then casts the result to the concrete Matcher type to attach the
/// name table, stores it, and returns that same instance on every later read.
/// DestroyDestroyedKeySystem, for one, passes such a matcher to GetGroup to collect the entities
/// owning a component. All indices come from KeyComponentsLookup, so renumbering there changes what
/// every matcher here selects.
/// </summary>
public sealed class KeyMatcher {

    /// <summary>
    /// Cache slot for the Active matcher; it stays null until the property is first read and, being
    /// static, is shared by every caller in the process.
    /// </summary>
    static Entitas.IMatcher<KeyEntity> _matcherActive;

    public static Entitas.IMatcher<KeyEntity> Active {
        get {
            if (_matcherActive == null) {
                // Active is index 0, so this builds AllOf(0); the cast to the concrete Matcher is
                // what allows componentNames to be assigned on the next line.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.Active);
                // With names attached, printing this matcher shows "Active" rather than the bare
                // index 0.
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherActive = matcher;
            }

            return _matcherActive;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherActiveListener;

    public static Entitas.IMatcher<KeyEntity> ActiveListener {
        get {
            if (_matcherActiveListener == null) {
                // ActiveListener is index 1: an entity matches whenever slot 1 is filled, whatever
                // else it holds.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.ActiveListener);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherActiveListener = matcher;
            }

            // Every read after the first returns this same object rather than building a new
            // matcher.
            return _matcherActiveListener;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherAnyGuideHandHideListener;

    public static Entitas.IMatcher<KeyEntity> AnyGuideHandHideListener {
        get {
            if (_matcherAnyGuideHandHideListener == null) {
                // AllOf(2) for AnyGuideHandHideListener; with a single index, AllOf and AnyOf
                // would select exactly the same entities.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.AnyGuideHandHideListener);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherAnyGuideHandHideListener = matcher;
            }

            return _matcherAnyGuideHandHideListener;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherAnyGuideHandMoveListener;

    public static Entitas.IMatcher<KeyEntity> AnyGuideHandMoveListener {
        get {
            // First read only: builds AllOf(3) for AnyGuideHandMoveListener; later reads skip this
            // block and reuse the stored object.
            if (_matcherAnyGuideHandMoveListener == null) {
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.AnyGuideHandMoveListener);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherAnyGuideHandMoveListener = matcher;
            }

            return _matcherAnyGuideHandMoveListener;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherAnyGuideHandMoveXListener;

    public static Entitas.IMatcher<KeyEntity> AnyGuideHandMoveXListener {
        get {
            if (_matcherAnyGuideHandMoveXListener == null) {
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.AnyGuideHandMoveXListener);
                // AnyGuideHandMoveXListener is index 4; the names assigned next let the printed
                // matcher read "AnyGuideHandMoveXListener" instead of 4.
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherAnyGuideHandMoveXListener = matcher;
            }

            return _matcherAnyGuideHandMoveXListener;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherAnyGuideHandShowListener;

    public static Entitas.IMatcher<KeyEntity> AnyGuideHandShowListener {
        get {
            // AnyGuideHandShowListener maps to index 5; renumbering it in KeyComponentsLookup
            // changes which entities this matcher returns.
            if (_matcherAnyGuideHandShowListener == null) {
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.AnyGuideHandShowListener);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherAnyGuideHandShowListener = matcher;
            }

            return _matcherAnyGuideHandShowListener;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherAnyKeyTouchedListener;

    public static Entitas.IMatcher<KeyEntity> AnyKeyTouchedListener {
        get {
            if (_matcherAnyKeyTouchedListener == null) {
                // Index 6, AnyKeyTouchedListener; componentNames[6] holds the same name, which
                // keeps the printed matcher accurate.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.AnyKeyTouchedListener);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherAnyKeyTouchedListener = matcher;
            }

            return _matcherAnyKeyTouchedListener;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherAnyKeyWarningListener;

    public static Entitas.IMatcher<KeyEntity> AnyKeyWarningListener {
        get {
            // Lazily built for AnyKeyWarningListener at index 7; the null test is the only thing
            // that prevents rebuilding on every read.
            if (_matcherAnyKeyWarningListener == null) {
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.AnyKeyWarningListener);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherAnyKeyWarningListener = matcher;
            }

            return _matcherAnyKeyWarningListener;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherAsset;

    public static Entitas.IMatcher<KeyEntity> Asset {
        get {
            if (_matcherAsset == null) {
                // Asset is index 8: AllOf(8) selects entities carrying an Asset component, so an
                // entity with components 8 and 10 matches both Asset and Destroyed.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.Asset);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherAsset = matcher;
            }

            return _matcherAsset;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherBendKey;

    public static Entitas.IMatcher<KeyEntity> BendKey {
        get {
            if (_matcherBendKey == null) {
                // BendKey resolves to index 9, giving AllOf(9).
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.BendKey);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherBendKey = matcher;
            }

            // The returned instance is the one stored above, identical across calls.
            return _matcherBendKey;
        }
    }

    /// <summary>
    /// Backing field for Destroyed, the matcher DestroyDestroyedKeySystem hands to GetGroup to
    /// collect entities awaiting destruction.
    /// </summary>
    static Entitas.IMatcher<KeyEntity> _matcherDestroyed;

    public static Entitas.IMatcher<KeyEntity> Destroyed {
        get {
            if (_matcherDestroyed == null) {
                // Index 10: any key entity that gains component 10 joins groups built from this
                // matcher, regardless of its other components.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.Destroyed);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherDestroyed = matcher;
            }

            return _matcherDestroyed;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherDoubleKey;

    public static Entitas.IMatcher<KeyEntity> DoubleKey {
        get {
            if (_matcherDoubleKey == null) {
                // DoubleKey is index 11, so the result is AllOf(11).
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.DoubleKey);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherDoubleKey = matcher;
            }

            // Same object on every read after the first.
            return _matcherDoubleKey;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherGuideHandHide;

    public static Entitas.IMatcher<KeyEntity> GuideHandHide {
        get {
            // GuideHandHide sits at index 12; the first read builds AllOf(12), and every later
            // read finds the field set and skips ahead.
            if (_matcherGuideHandHide == null) {
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.GuideHandHide);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherGuideHandHide = matcher;
            }

            return _matcherGuideHandHide;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherGuideHandMove;

    public static Entitas.IMatcher<KeyEntity> GuideHandMove {
        get {
            if (_matcherGuideHandMove == null) {
                // Index 13 for GuideHandMove, which differs from AnyGuideHandMoveListener at 3, so
                // the two matchers test different slots.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.GuideHandMove);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherGuideHandMove = matcher;
            }

            return _matcherGuideHandMove;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherGuideHandMoveX;

    public static Entitas.IMatcher<KeyEntity> GuideHandMoveX {
        get {
            if (_matcherGuideHandMoveX == null) {
                // GuideHandMoveX is index 14, between GuideHandMove at 13 and GuideHandShow at 15,
                // because the lookup is alphabetical.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.GuideHandMoveX);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherGuideHandMoveX = matcher;
            }

            return _matcherGuideHandMoveX;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherGuideHandShow;

    public static Entitas.IMatcher<KeyEntity> GuideHandShow {
        get {
            if (_matcherGuideHandShow == null) {
                // AllOf(15) for GuideHandShow; with componentNames attached below, ToString shows
                // "GuideHandShow" instead of 15.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.GuideHandShow);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherGuideHandShow = matcher;
            }

            return _matcherGuideHandShow;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherKeyAnyAssetListener;

    public static Entitas.IMatcher<KeyEntity> KeyAnyAssetListener {
        get {
            if (_matcherKeyAnyAssetListener == null) {
                // KeyAnyAssetListener is index 16, distinct from Asset at 8; matching on one says
                // nothing about the other.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.KeyAnyAssetListener);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherKeyAnyAssetListener = matcher;
            }

            return _matcherKeyAnyAssetListener;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherKeyAutoPlay;

    public static Entitas.IMatcher<KeyEntity> KeyAutoPlay {
        get {
            if (_matcherKeyAutoPlay == null) {
                // Index 17, KeyAutoPlay; built once and kept in the static field for the rest of
                // the process.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.KeyAutoPlay);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherKeyAutoPlay = matcher;
            }

            return _matcherKeyAutoPlay;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherKeyAutoPlayListener;

    public static Entitas.IMatcher<KeyEntity> KeyAutoPlayListener {
        get {
            if (_matcherKeyAutoPlayListener == null) {
                // KeyAutoPlayListener maps to index 18, the slot right after KeyAutoPlay.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.KeyAutoPlayListener);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherKeyAutoPlayListener = matcher;
            }

            // Later reads return the stored matcher directly.
            return _matcherKeyAutoPlayListener;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherKeyDestroyedListener;

    public static Entitas.IMatcher<KeyEntity> KeyDestroyedListener {
        get {
            if (_matcherKeyDestroyedListener == null) {
                // Index 19 for KeyDestroyedListener, a separate slot from Destroyed at 10; an
                // entity can hold either one without matching the other matcher.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.KeyDestroyedListener);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherKeyDestroyedListener = matcher;
            }

            return _matcherKeyDestroyedListener;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherKeyHeight;

    public static Entitas.IMatcher<KeyEntity> KeyHeight {
        get {
            if (_matcherKeyHeight == null) {
                // KeyHeight is index 20, so an entity qualifies only while component 20 is present
                // on it.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.KeyHeight);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherKeyHeight = matcher;
            }

            return _matcherKeyHeight;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherKeyIndex;

    public static Entitas.IMatcher<KeyEntity> KeyIndex {
        get {
            if (_matcherKeyIndex == null) {
                // AllOf(21) for KeyIndex; the componentNames array passed below has "KeyIndex" at
                // position 21.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.KeyIndex);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherKeyIndex = matcher;
            }

            return _matcherKeyIndex;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherKeyMiss;

    public static Entitas.IMatcher<KeyEntity> KeyMiss {
        get {
            if (_matcherKeyMiss == null) {
                // KeyMiss resolves to 22; the matcher is built here once and then cached.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.KeyMiss);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherKeyMiss = matcher;
            }

            return _matcherKeyMiss;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherKeyMissListener;

    public static Entitas.IMatcher<KeyEntity> KeyMissListener {
        get {
            if (_matcherKeyMissListener == null) {
                // Index 23, KeyMissListener, the slot right after KeyMiss; one entity owning both
                // components satisfies both matchers.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.KeyMissListener);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherKeyMissListener = matcher;
            }

            return _matcherKeyMissListener;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherKeyParentListener;

    public static Entitas.IMatcher<KeyEntity> KeyParentListener {
        get {
            if (_matcherKeyParentListener == null) {
                // KeyParentListener is index 24; AllOf(24) ignores every other slot of the entity.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.KeyParentListener);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherKeyParentListener = matcher;
            }

            return _matcherKeyParentListener;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherKeyParentRemovedListener;

    public static Entitas.IMatcher<KeyEntity> KeyParentRemovedListener {
        get {
            if (_matcherKeyParentRemovedListener == null) {
                // Index 25 for KeyParentRemovedListener, built on first read.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.KeyParentRemovedListener);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherKeyParentRemovedListener = matcher;
            }

            return _matcherKeyParentRemovedListener;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherKeyPositionListener;

    public static Entitas.IMatcher<KeyEntity> KeyPositionListener {
        get {
            if (_matcherKeyPositionListener == null) {
                // KeyPositionListener is index 26, while Position itself is 40, so the two
                // matchers use unrelated slots.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.KeyPositionListener);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherKeyPositionListener = matcher;
            }

            return _matcherKeyPositionListener;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherKeyRevival;

    public static Entitas.IMatcher<KeyEntity> KeyRevival {
        get {
            if (_matcherKeyRevival == null) {
                // AllOf(27) for KeyRevival.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.KeyRevival);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherKeyRevival = matcher;
            }

            // Cached matcher; nothing in this class resets the field to null, so it is never
            // rebuilt.
            return _matcherKeyRevival;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherKeyRevivalListener;

    public static Entitas.IMatcher<KeyEntity> KeyRevivalListener {
        get {
            if (_matcherKeyRevivalListener == null) {
                // KeyRevivalListener maps to index 28, giving AllOf(28) on first read.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.KeyRevivalListener);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherKeyRevivalListener = matcher;
            }

            return _matcherKeyRevivalListener;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherKeyRoad;

    public static Entitas.IMatcher<KeyEntity> KeyRoad {
        get {
            if (_matcherKeyRoad == null) {
                // Index 29, KeyRoad; names are attached so debug output reads "KeyRoad" rather
                // than 29.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.KeyRoad);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherKeyRoad = matcher;
            }

            return _matcherKeyRoad;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherKeyTouched;

    public static Entitas.IMatcher<KeyEntity> KeyTouched {
        get {
            if (_matcherKeyTouched == null) {
                // KeyTouched is index 30, unrelated to AnyKeyTouchedListener at 6.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.KeyTouched);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherKeyTouched = matcher;
            }

            return _matcherKeyTouched;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherKeyType;

    public static Entitas.IMatcher<KeyEntity> KeyType {
        get {
            if (_matcherKeyType == null) {
                // AllOf(31) for KeyType; the matcher is stored in the static field right after its
                // names are set.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.KeyType);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherKeyType = matcher;
            }

            return _matcherKeyType;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherKeyVisible;

    public static Entitas.IMatcher<KeyEntity> KeyVisible {
        get {
            if (_matcherKeyVisible == null) {
                // Index 32, KeyVisible: matches while component 32 is on the entity, and removing
                // that component takes the entity out of groups using this matcher.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.KeyVisible);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherKeyVisible = matcher;
            }

            return _matcherKeyVisible;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherKeyVisibleListener;

    public static Entitas.IMatcher<KeyEntity> KeyVisibleListener {
        get {
            if (_matcherKeyVisibleListener == null) {
                // KeyVisibleListener is index 33.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.KeyVisibleListener);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherKeyVisibleListener = matcher;
            }

            // Returns the instance cached above.
            return _matcherKeyVisibleListener;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherKeyVisibleRemovedListener;

    public static Entitas.IMatcher<KeyEntity> KeyVisibleRemovedListener {
        get {
            if (_matcherKeyVisibleRemovedListener == null) {
                // Index 34 for KeyVisibleRemovedListener, built on first read only.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.KeyVisibleRemovedListener);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherKeyVisibleRemovedListener = matcher;
            }

            return _matcherKeyVisibleRemovedListener;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherKeyWarning;

    public static Entitas.IMatcher<KeyEntity> KeyWarning {
        get {
            if (_matcherKeyWarning == null) {
                // KeyWarning resolves to 35, distinct from AnyKeyWarningListener at 7.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.KeyWarning);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherKeyWarning = matcher;
            }

            return _matcherKeyWarning;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherLinkKey;

    public static Entitas.IMatcher<KeyEntity> LinkKey {
        get {
            if (_matcherLinkKey == null) {
                // LinkKey is index 36, so the built matcher is AllOf(36).
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.LinkKey);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherLinkKey = matcher;
            }

            return _matcherLinkKey;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherLongKey;

    public static Entitas.IMatcher<KeyEntity> LongKey {
        get {
            if (_matcherLongKey == null) {
                // Index 37, LongKey; created lazily the first time this property is read.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.LongKey);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherLongKey = matcher;
            }

            return _matcherLongKey;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherLongSwipingKeyInfo;

    public static Entitas.IMatcher<KeyEntity> LongSwipingKeyInfo {
        get {
            if (_matcherLongSwipingKeyInfo == null) {
                // LongSwipingKeyInfo maps to 38; its names entry at 38 is "LongSwipingKeyInfo",
                // keeping printed output consistent.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.LongSwipingKeyInfo);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherLongSwipingKeyInfo = matcher;
            }

            return _matcherLongSwipingKeyInfo;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherParent;

    public static Entitas.IMatcher<KeyEntity> Parent {
        get {
            if (_matcherParent == null) {
                // Parent is index 39, separate from KeyParentListener at 24 and
                // KeyParentRemovedListener at 25.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.Parent);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherParent = matcher;
            }

            return _matcherParent;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherPosition;

    public static Entitas.IMatcher<KeyEntity> Position {
        get {
            if (_matcherPosition == null) {
                // Position resolves to 40, giving AllOf(40) on first read.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.Position);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherPosition = matcher;
            }

            return _matcherPosition;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherSingleSwipingKeyDirect;

    public static Entitas.IMatcher<KeyEntity> SingleSwipingKeyDirect {
        get {
            if (_matcherSingleSwipingKeyDirect == null) {
                // Index 41 for SingleSwipingKeyDirect; built once and then reused.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.SingleSwipingKeyDirect);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherSingleSwipingKeyDirect = matcher;
            }

            return _matcherSingleSwipingKeyDirect;
        }
    }

    static Entitas.IMatcher<KeyEntity> _matcherView;

    public static Entitas.IMatcher<KeyEntity> View {
        get {
            if (_matcherView == null) {
                // View is the last component, index 42, one below TotalComponents of 43.
                var matcher = (Entitas.Matcher<KeyEntity>)Entitas.Matcher<KeyEntity>.AllOf(KeyComponentsLookup.View);
                matcher.componentNames = KeyComponentsLookup.componentNames;
                _matcherView = matcher;
            }

            // Same cached instance on every read after the first.
            return _matcherView;
        }
    }

    /// <summary>
    /// Builds a matcher requiring every given index; nothing here caches it, and unlike the
    /// properties above it gets no componentNames, so printing it shows numbers.
    /// AllOf(KeyComponentsLookup.Asset, KeyComponentsLookup.View) needs both 8 and 42.
    /// </summary>
    public static Entitas.IAllOfMatcher<KeyEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<KeyEntity>.AllOf(indices);
    }

    /// <summary>
    /// Combines existing matchers, for example AllOf(KeyMatcher.Asset, KeyMatcher.View), into one
    /// requiring every component they reference.
    /// </summary>
    public static Entitas.IAllOfMatcher<KeyEntity> AllOf(params Entitas.IMatcher<KeyEntity>[] matchers) {
        return Entitas.Matcher<KeyEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Accepts an entity owning at least one of the given indices; AnyOf(8, 42) matches an entity
    /// that has only Asset.
    /// </summary>
    public static Entitas.IAnyOfMatcher<KeyEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<KeyEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Matcher-based AnyOf: AnyOf(KeyMatcher.KeyMiss, KeyMatcher.KeyTouched) accepts an entity with
    /// component 22, 30 or both.
    /// </summary>
    public static Entitas.IAnyOfMatcher<KeyEntity> AnyOf(params Entitas.IMatcher<KeyEntity>[] matchers) {
        return Entitas.Matcher<KeyEntity>.AnyOf(matchers);
    }
}
