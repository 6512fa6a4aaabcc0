/*
 * Gives each Billing component a lazily built, cached matcher that requires only that component,
 * plus pass-through helpers for composite matchers. Each property checks its static field and, on
 * first read, builds an AllOf matcher over one index. It attaches the context's component names so
 * the matcher prints names instead of bare indices, and returns that same instance on every later
 * read. BillingContext.vipEntity passes Vip to GetGroup this way.
 */
using Entitas;

/// <summary>
/// Cached single-component matchers for the Billing context, built on first read.
/// </summary>
public sealed class BillingMatcher {

    /// <summary>
    /// Stays null until the first read of AnyVipListener; nothing here resets it afterwards.
    /// </summary>
    static IMatcher<BillingEntity> _matcherAnyVipListener;

    public static IMatcher<BillingEntity> AnyVipListener {
        get {
            if (_matcherAnyVipListener == null) {
                // AllOf returns an interface; the cast reaches componentNames on the concrete
                // Matcher class.
                var matcher = (Matcher<BillingEntity>)Matcher<BillingEntity>.AllOf(BillingComponentsLookup.AnyVipListener);
                // Names only change how the matcher prints; matching still goes by index.
                matcher.componentNames = BillingComponentsLookup.componentNames;
                _matcherAnyVipListener = matcher;
            }

            return _matcherAnyVipListener;
        }
    }

    static IMatcher<BillingEntity> _matcherAnyVipRemovedListener;

    public static IMatcher<BillingEntity> AnyVipRemovedListener {
        get {
            // Matches any entity holding the removal-listener list, whatever its length.
            if (_matcherAnyVipRemovedListener == null) {
                var matcher = (Matcher<BillingEntity>)Matcher<BillingEntity>.AllOf(BillingComponentsLookup.AnyVipRemovedListener);
                matcher.componentNames = BillingComponentsLookup.componentNames;
                _matcherAnyVipRemovedListener = matcher;
            }

            return _matcherAnyVipRemovedListener;
        }
    }

    static IMatcher<BillingEntity> _matcherBillingDestroyedListener;

    public static IMatcher<BillingEntity> BillingDestroyedListener {
        get {
            // Matches on presence of the list, so an empty list kept with removeComponentWhenEmpty
            // false still matches.
            if (_matcherBillingDestroyedListener == null) {
                var matcher = (Matcher<BillingEntity>)Matcher<BillingEntity>.AllOf(BillingComponentsLookup.BillingDestroyedListener);
                matcher.componentNames = BillingComponentsLookup.componentNames;
                _matcherBillingDestroyedListener = matcher;
            }

            return _matcherBillingDestroyedListener;
        }
    }

    static IMatcher<BillingEntity> _matcherBillingModelType;

    public static IMatcher<BillingEntity> BillingModelType {
        get {
            // Matches entities with a model type of any value; filtering by the value itself has
            // to happen after the group lookup.
            if (_matcherBillingModelType == null) {
                var matcher = (Matcher<BillingEntity>)Matcher<BillingEntity>.AllOf(BillingComponentsLookup.BillingModelType);
                matcher.componentNames = BillingComponentsLookup.componentNames;
                _matcherBillingModelType = matcher;
            }

            return _matcherBillingModelType;
        }
    }

    static IMatcher<BillingEntity> _matcherDestroyed;

    public static IMatcher<BillingEntity> Destroyed {
        get {
            // Works only for Billing entities; the Config context gives DestroyedComponent its own
            // index in ConfigComponentsLookup.
            if (_matcherDestroyed == null) {
                var matcher = (Matcher<BillingEntity>)Matcher<BillingEntity>.AllOf(BillingComponentsLookup.Destroyed);
                matcher.componentNames = BillingComponentsLookup.componentNames;
                _matcherDestroyed = matcher;
            }

            return _matcherDestroyed;
        }
    }

    static IMatcher<BillingEntity> _matcherFreeTrialPeriod;

    public static IMatcher<BillingEntity> FreeTrialPeriod {
        get {
            if (_matcherFreeTrialPeriod == null) {
                var matcher = (Matcher<BillingEntity>)Matcher<BillingEntity>.AllOf(BillingComponentsLookup.FreeTrialPeriod);
                matcher.componentNames = BillingComponentsLookup.componentNames;
                _matcherFreeTrialPeriod = matcher;
            }

            return _matcherFreeTrialPeriod;
        }
    }

    static IMatcher<BillingEntity> _matcherIsAcknowledged;

    public static IMatcher<BillingEntity> IsAcknowledged {
        get {
            // Matches on presence, so it includes entities whose IsAcknowledged value is false.
            if (_matcherIsAcknowledged == null) {
                var matcher = (Matcher<BillingEntity>)Matcher<BillingEntity>.AllOf(BillingComponentsLookup.IsAcknowledged);
                matcher.componentNames = BillingComponentsLookup.componentNames;
                _matcherIsAcknowledged = matcher;
            }

            return _matcherIsAcknowledged;
        }
    }

    static IMatcher<BillingEntity> _matcherIsPending;

    public static IMatcher<BillingEntity> IsPending {
        get {
            // Like IsAcknowledged, an entity with IsPending set to false still matches.
            if (_matcherIsPending == null) {
                var matcher = (Matcher<BillingEntity>)Matcher<BillingEntity>.AllOf(BillingComponentsLookup.IsPending);
                matcher.componentNames = BillingComponentsLookup.componentNames;
                _matcherIsPending = matcher;
            }

            return _matcherIsPending;
        }
    }

    static IMatcher<BillingEntity> _matcherIsPurchased;

    public static IMatcher<BillingEntity> IsPurchased {
        get {
            // Presence-based too: IsPurchased with Value false still puts the entity in the group.
            if (_matcherIsPurchased == null) {
                var matcher = (Matcher<BillingEntity>)Matcher<BillingEntity>.AllOf(BillingComponentsLookup.IsPurchased);
                matcher.componentNames = BillingComponentsLookup.componentNames;
                _matcherIsPurchased = matcher;
            }

            return _matcherIsPurchased;
        }
    }

    static IMatcher<BillingEntity> _matcherPrice;

    public static IMatcher<BillingEntity> Price {
        get {
            // Price matches alone; to find entries that carry both a price and a sku, combine the
            // two through AllOf.
            if (_matcherPrice == null) {
                var matcher = (Matcher<BillingEntity>)Matcher<BillingEntity>.AllOf(BillingComponentsLookup.Price);
                matcher.componentNames = BillingComponentsLookup.componentNames;
                _matcherPrice = matcher;
            }

            return _matcherPrice;
        }
    }

    static IMatcher<BillingEntity> _matcherSku;

    public static IMatcher<BillingEntity> Sku {
        get {
            // Sku alone matches every entry with a product id string, including null or empty
            // values.
            if (_matcherSku == null) {
                var matcher = (Matcher<BillingEntity>)Matcher<BillingEntity>.AllOf(BillingComponentsLookup.Sku);
                matcher.componentNames = BillingComponentsLookup.componentNames;
                _matcherSku = matcher;
            }

            return _matcherSku;
        }
    }

    static IMatcher<BillingEntity> _matcherVip;

    public static IMatcher<BillingEntity> Vip {
        get {
            // BillingContext reads the group for this matcher expecting at most one member.
            if (_matcherVip == null) {
                var matcher = (Matcher<BillingEntity>)Matcher<BillingEntity>.AllOf(BillingComponentsLookup.Vip);
                matcher.componentNames = BillingComponentsLookup.componentNames;
                _matcherVip = matcher;
            }

            return _matcherVip;
        }
    }

    /// <summary>
    /// Unlike the cached properties, these helpers build a new matcher on every call, so callers
    /// that need one often should keep it.
    /// </summary>
    public static IAllOfMatcher<BillingEntity> AllOf(params int[] indices) {
        return Matcher<BillingEntity>.AllOf(indices);
    }

    /// <summary>
    /// Merges the indices of the given matchers: AllOf(Sku, Price) matches entities that hold both.
    /// </summary>
    public static IAllOfMatcher<BillingEntity> AllOf(params IMatcher<BillingEntity>[] matchers) {
        return Matcher<BillingEntity>.AllOf(matchers);
    }

    /// <summary>
    /// AnyOf(IsPending, IsPurchased) matches an entity that holds at least one of the two, whatever
    /// their values.
    /// </summary>
    public static IAnyOfMatcher<BillingEntity> AnyOf(params int[] indices) {
        return Matcher<BillingEntity>.AnyOf(indices);
    }

    public static IAnyOfMatcher<BillingEntity> AnyOf(params IMatcher<BillingEntity>[] matchers) {
        return Matcher<BillingEntity>.AnyOf(matchers);
    }
}
