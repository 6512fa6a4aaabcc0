/*
 * Adds typed accessors for each Billing component on top of the Entitas entity, all keyed by
 * indices from BillingComponentsLookup. A data component is read through a getter that casts the
 * stored component, checked with a has-property, and written by Add, Replace or Remove. Add and
 * Replace first get an instance for that index through CreateComponent, set its value, and then
 * attach it, so groups and reactive systems watching the index are notified. Listener components
 * wrap a List that is edited in place and then attached again with Replace. Flag components fall
 * back to one shared static instance when their pool is empty.
 */
using System.Collections.Generic;

public sealed partial class BillingEntity : Entitas.Entity, IDestroyedEntity {

    /// <summary>
    /// Data components have a getter, a has-check, Add, Replace and Remove; Destroyed and Vip are
    /// flags set through a bool property.
    /// </summary>
    public AnyVipListenerComponent anyVipListener { get { return (AnyVipListenerComponent)GetComponent(BillingComponentsLookup.AnyVipListener); } }
    /// <summary>
    /// Reports presence only; reading anyVipListener on an entity without it makes Entitas throw.
    /// </summary>
    public bool hasAnyVipListener { get { return HasComponent(BillingComponentsLookup.AnyVipListener); } }

    /// <summary>
    /// Entitas throws if the entity already has this component, so use ReplaceAnyVipListener or the
    /// single-listener overload when that may be the case. The list is stored as given, not copied.
    /// </summary>
    public void AddAnyVipListener(List<IAnyVipListener> newValue) {
        var index = BillingComponentsLookup.AnyVipListener;
        var component = (AnyVipListenerComponent)CreateComponent(index, typeof(AnyVipListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the component when it is missing. Otherwise it swaps in the new instance and fires a
    /// replace event even if the list is the same object, which is how in-place list edits become
    /// visible to systems.
    /// </summary>
    public void ReplaceAnyVipListener(List<IAnyVipListener> newValue) {
        var index = BillingComponentsLookup.AnyVipListener;
        var component = (AnyVipListenerComponent)CreateComponent(index, typeof(AnyVipListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas throws when the component is absent, so check hasAnyVipListener first if unsure.
    /// </summary>
    public void RemoveAnyVipListener() {
        RemoveComponent(BillingComponentsLookup.AnyVipListener);
    }

    /// <summary>
    /// Reuses the existing list when there is one, so anything holding that list sees the new
    /// listener too. Example: with no component, adding a gives [a] and attaches it; adding b then
    /// gives [a, b] in the same list. Nothing stops the same listener from being added twice.
    /// </summary>
    public void AddAnyVipListener(IAnyVipListener value) {
        var listeners = hasAnyVipListener
            ? anyVipListener.value
            : new List<IAnyVipListener>();
        listeners.Add(value);
        ReplaceAnyVipListener(listeners);
    }

    /// <summary>
    /// Needs the component present, since anyVipListener is read first. List.Remove drops only the
    /// first match and does nothing if the listener is absent, yet Replace still runs. Example: [a,
    /// b] minus a leaves [b] and replaces; minus b leaves [], which by default removes the
    /// component; with removeComponentWhenEmpty false, the empty list stays attached.
    /// </summary>
    public void RemoveAnyVipListener(IAnyVipListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyVipListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyVipListener();
        } else {
            ReplaceAnyVipListener(listeners);
        }
    }
}

public sealed partial class BillingEntity {

    /// <summary>
    /// Same pattern as AnyVipListener, for subscribers to the Vip flag's removal; the getter throws
    /// when the component is missing.
    /// </summary>
    public AnyVipRemovedListenerComponent anyVipRemovedListener { get { return (AnyVipRemovedListenerComponent)GetComponent(BillingComponentsLookup.AnyVipRemovedListener); } }
    public bool hasAnyVipRemovedListener { get { return HasComponent(BillingComponentsLookup.AnyVipRemovedListener); } }

    public void AddAnyVipRemovedListener(List<IAnyVipRemovedListener> newValue) {
        var index = BillingComponentsLookup.AnyVipRemovedListener;
        var component = (AnyVipRemovedListenerComponent)CreateComponent(index, typeof(AnyVipRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyVipRemovedListener(List<IAnyVipRemovedListener> newValue) {
        var index = BillingComponentsLookup.AnyVipRemovedListener;
        var component = (AnyVipRemovedListenerComponent)CreateComponent(index, typeof(AnyVipRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyVipRemovedListener() {
        RemoveComponent(BillingComponentsLookup.AnyVipRemovedListener);
    }

    /// <summary>
    /// Shares its list with the existing component, so a listener added twice is held twice and
    /// needs two removals.
    /// </summary>
    public void AddAnyVipRemovedListener(IAnyVipRemovedListener value) {
        var listeners = hasAnyVipRemovedListener
            ? anyVipRemovedListener.value
            : new List<IAnyVipRemovedListener>();
        listeners.Add(value);
        ReplaceAnyVipRemovedListener(listeners);
    }

    /// <summary>
    /// An empty list detaches the component unless the caller passes false. In that case
    /// hasAnyVipRemovedListener stays true with zero listeners.
    /// </summary>
    public void RemoveAnyVipRemovedListener(IAnyVipRemovedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyVipRemovedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyVipRemovedListener();
        } else {
            ReplaceAnyVipRemovedListener(listeners);
        }
    }
}

public sealed partial class BillingEntity {

    public BillingDestroyedListenerComponent billingDestroyedListener { get { return (BillingDestroyedListenerComponent)GetComponent(BillingComponentsLookup.BillingDestroyedListener); } }
    public bool hasBillingDestroyedListener { get { return HasComponent(BillingComponentsLookup.BillingDestroyedListener); } }

    public void AddBillingDestroyedListener(List<IBillingDestroyedListener> newValue) {
        var index = BillingComponentsLookup.BillingDestroyedListener;
        var component = (BillingDestroyedListenerComponent)CreateComponent(index, typeof(BillingDestroyedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBillingDestroyedListener(List<IBillingDestroyedListener> newValue) {
        var index = BillingComponentsLookup.BillingDestroyedListener;
        var component = (BillingDestroyedListenerComponent)CreateComponent(index, typeof(BillingDestroyedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBillingDestroyedListener() {
        RemoveComponent(BillingComponentsLookup.BillingDestroyedListener);
    }

    public void AddBillingDestroyedListener(IBillingDestroyedListener value) {
        var listeners = hasBillingDestroyedListener
            ? billingDestroyedListener.value
            : new List<IBillingDestroyedListener>();
        listeners.Add(value);
        ReplaceBillingDestroyedListener(listeners);
    }

    /// <summary>
    /// Called while the component is missing, the first line throws. After the last listener goes,
    /// hasBillingDestroyedListener becomes false unless removal was turned off.
    /// </summary>
    public void RemoveBillingDestroyedListener(IBillingDestroyedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = billingDestroyedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBillingDestroyedListener();
        } else {
            ReplaceBillingDestroyedListener(listeners);
        }
    }
}

public sealed partial class BillingEntity {

    public BillingModelTypeComponent billingModelType { get { return (BillingModelTypeComponent)GetComponent(BillingComponentsLookup.BillingModelType); } }
    public bool hasBillingModelType { get { return HasComponent(BillingComponentsLookup.BillingModelType); } }

    /// <summary>
    /// Value holds a BillingModelType. Add throws in Entitas if one is already attached, so later
    /// updates go through ReplaceBillingModelType.
    /// </summary>
    public void AddBillingModelType(BillingModelType newValue) {
        var index = BillingComponentsLookup.BillingModelType;
        var component = (BillingModelTypeComponent)CreateComponent(index, typeof(BillingModelTypeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBillingModelType(BillingModelType newValue) {
        var index = BillingComponentsLookup.BillingModelType;
        var component = (BillingModelTypeComponent)CreateComponent(index, typeof(BillingModelTypeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBillingModelType() {
        RemoveComponent(BillingComponentsLookup.BillingModelType);
    }
}

public sealed partial class BillingEntity {

    static readonly DestroyedComponent destroyedComponent = new DestroyedComponent();

    public bool isDestroyed {
        get { return HasComponent(BillingComponentsLookup.Destroyed); }
        set {
            // Skips redundant sets, since adding a present flag or removing an absent one would
            // throw. Example: setting isDestroyed to true twice adds the flag once and fires one
            // add event.
            if (value != isDestroyed) {
                var index = BillingComponentsLookup.Destroyed;
                if (value) {
                    // The pool is fed by earlier removals of this flag, so a popped instance is
                    // reused before the shared one is.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : destroyedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class BillingEntity {

    public FreeTrialPeriodComponent freeTrialPeriod { get { return (FreeTrialPeriodComponent)GetComponent(BillingComponentsLookup.FreeTrialPeriod); } }
    public bool hasFreeTrialPeriod { get { return HasComponent(BillingComponentsLookup.FreeTrialPeriod); } }

    /// <summary>
    /// The period is kept as the raw string given; nothing here parses or checks it, and null is
    /// stored as is.
    /// </summary>
    public void AddFreeTrialPeriod(string newValue) {
        var index = BillingComponentsLookup.FreeTrialPeriod;
        var component = (FreeTrialPeriodComponent)CreateComponent(index, typeof(FreeTrialPeriodComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceFreeTrialPeriod(string newValue) {
        var index = BillingComponentsLookup.FreeTrialPeriod;
        var component = (FreeTrialPeriodComponent)CreateComponent(index, typeof(FreeTrialPeriodComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveFreeTrialPeriod() {
        RemoveComponent(BillingComponentsLookup.FreeTrialPeriod);
    }
}

public sealed partial class BillingEntity {

    /// <summary>
    /// Returns the component, not a bool; the flag value is isAcknowledged.Value. hasIsAcknowledged
    /// only says a value was set: AddIsAcknowledged(false) makes it true while Value is false.
    /// </summary>
    public IsAcknowledgedComponent isAcknowledged { get { return (IsAcknowledgedComponent)GetComponent(BillingComponentsLookup.IsAcknowledged); } }
    public bool hasIsAcknowledged { get { return HasComponent(BillingComponentsLookup.IsAcknowledged); } }

    public void AddIsAcknowledged(bool newValue) {
        var index = BillingComponentsLookup.IsAcknowledged;
        var component = (IsAcknowledgedComponent)CreateComponent(index, typeof(IsAcknowledgedComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceIsAcknowledged(bool newValue) {
        var index = BillingComponentsLookup.IsAcknowledged;
        var component = (IsAcknowledgedComponent)CreateComponent(index, typeof(IsAcknowledgedComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveIsAcknowledged() {
        RemoveComponent(BillingComponentsLookup.IsAcknowledged);
    }
}

public sealed partial class BillingEntity {

    /// <summary>
    /// Same split as isAcknowledged: test hasIsPending before reading isPending.Value.
    /// </summary>
    public IsPendingComponent isPending { get { return (IsPendingComponent)GetComponent(BillingComponentsLookup.IsPending); } }
    public bool hasIsPending { get { return HasComponent(BillingComponentsLookup.IsPending); } }

    public void AddIsPending(bool newValue) {
        var index = BillingComponentsLookup.IsPending;
        var component = (IsPendingComponent)CreateComponent(index, typeof(IsPendingComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceIsPending(bool newValue) {
        var index = BillingComponentsLookup.IsPending;
        var component = (IsPendingComponent)CreateComponent(index, typeof(IsPendingComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveIsPending() {
        RemoveComponent(BillingComponentsLookup.IsPending);
    }
}

public sealed partial class BillingEntity {

    /// <summary>
    /// Reading isPurchased on an entity without the component throws in Entitas rather than
    /// returning false.
    /// </summary>
    public IsPurchasedComponent isPurchased { get { return (IsPurchasedComponent)GetComponent(BillingComponentsLookup.IsPurchased); } }
    public bool hasIsPurchased { get { return HasComponent(BillingComponentsLookup.IsPurchased); } }

    public void AddIsPurchased(bool newValue) {
        var index = BillingComponentsLookup.IsPurchased;
        var component = (IsPurchasedComponent)CreateComponent(index, typeof(IsPurchasedComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceIsPurchased(bool newValue) {
        var index = BillingComponentsLookup.IsPurchased;
        var component = (IsPurchasedComponent)CreateComponent(index, typeof(IsPurchasedComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveIsPurchased() {
        RemoveComponent(BillingComponentsLookup.IsPurchased);
    }
}

public sealed partial class BillingEntity {

    public PriceComponent price { get { return (PriceComponent)GetComponent(BillingComponentsLookup.Price); } }
    public bool hasPrice { get { return HasComponent(BillingComponentsLookup.Price); } }

    /// <summary>
    /// Price stays exactly the string supplied; no number or currency conversion happens here.
    /// </summary>
    public void AddPrice(string newValue) {
        var index = BillingComponentsLookup.Price;
        var component = (PriceComponent)CreateComponent(index, typeof(PriceComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePrice(string newValue) {
        var index = BillingComponentsLookup.Price;
        var component = (PriceComponent)CreateComponent(index, typeof(PriceComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePrice() {
        RemoveComponent(BillingComponentsLookup.Price);
    }
}

public sealed partial class BillingEntity {

    public SkuComponent sku { get { return (SkuComponent)GetComponent(BillingComponentsLookup.Sku); } }
    public bool hasSku { get { return HasComponent(BillingComponentsLookup.Sku); } }

    public void AddSku(string newValue) {
        var index = BillingComponentsLookup.Sku;
        var component = (SkuComponent)CreateComponent(index, typeof(SkuComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Fires a replace event for the Sku index even when the new string equals the old one, because
    /// a fresh component instance is always attached.
    /// </summary>
    public void ReplaceSku(string newValue) {
        var index = BillingComponentsLookup.Sku;
        var component = (SkuComponent)CreateComponent(index, typeof(SkuComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSku() {
        RemoveComponent(BillingComponentsLookup.Sku);
    }
}

public sealed partial class BillingEntity {

    /// <summary>
    /// Shared fallback instance, handled the same way as destroyedComponent.
    /// </summary>
    static readonly VipComponent vipComponent = new VipComponent();

    public bool isVip {
        get { return HasComponent(BillingComponentsLookup.Vip); }
        set {
            // Only a change touches components, so setting true on an entity already flagged does
            // nothing. BillingContext.isVip sets this on a freshly created entity, where it is
            // always a change.
            if (value != isVip) {
                var index = BillingComponentsLookup.Vip;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : vipComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
