/*
 * Stores the state of a key as components in numbered slots 0 to 42 of one Entitas entity and
 * gives a typed accessor set for each slot. Data slots share one path: CreateComponent hands back
 * an instance of the slot's type, reused from that slot's pool when one is free. The method then
 * fills its fields, and AddComponent or ReplaceComponent attaches it so the context's groups and
 * reactive systems see the change. Five flag slots are bool properties that attach a field-less
 * marker instead. Listener slots hold a List of observers, with helpers that edit that list in
 * place and then re-replace the component so the edit is announced.
 */
using System.Collections.Generic;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// Each slot's number appears as a literal in its getter, has-check and every mutator of that slot,
/// so the number in a section heading, the literals below it and the context's own component
/// ordering must all agree. A mismatch makes a cast in a getter fail or reads another slot. The
/// interfaces listed here are met by the asset, isDestroyed, parent, position and view members
/// further down.
/// </summary>
public sealed class KeyEntity : Entitas.Entity, IAssetEntity, IDestroyedEntity, IParentEntity, IPositionEntity, IViewEntity {

    /// <summary>
    /// Fallback marker instances for the five flag slots, shared by every KeyEntity in the process.
    /// A flag setter uses one only when that slot's pool is empty, so many entities can hold the
    /// same object at once; nothing should be stored on these instances per entity.
    /// </summary>
    static readonly DestroyedComponent destroyedComponent = new DestroyedComponent();
    static readonly KeyAutoPlayComponent keyAutoPlayComponent = new KeyAutoPlayComponent();
    static readonly KeyMissComponent keyMissComponent = new KeyMissComponent();
    static readonly KeyRevivalComponent keyRevivalComponent = new KeyRevivalComponent();
    static readonly KeyWarningComponent keyWarningComponent = new KeyWarningComponent();

    // Active (0)
    public ActiveComponent active { get { return (ActiveComponent)GetComponent(0); } }
    /// <summary>
    /// Slot 0. The getter above casts GetComponent(0), which Entitas rejects when the slot is
    /// empty, so callers check hasActive first.
    /// </summary>
    public bool hasActive { get { return HasComponent(0); } }

    /// <summary>
    /// AddComponent fails if slot 0 is already filled; use ReplaceActive when the slot may be
    /// occupied.
    /// </summary>
    public void AddActive(bool newValue) {
        var index = 0;
        // CreateComponent may return a pooled instance that still holds an earlier value, which is
        // why value is assigned before attaching rather than relied on.
        var component = (ActiveComponent)CreateComponent(index, typeof(ActiveComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not slot 0 is filled: ReplaceComponent adds when empty and swaps when
    /// present, returning the old instance to the pool and raising a replaced event.
    /// </summary>
    public void ReplaceActive(bool newValue) {
        var index = 0;
        var component = (ActiveComponent)CreateComponent(index, typeof(ActiveComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removing an empty slot is rejected by Entitas, so guard with hasActive when unsure.
    /// </summary>
    public void RemoveActive() {
        RemoveComponent(0);
    }

    // ActiveListener (1)
    public ActiveListenerComponent activeListener { get { return (ActiveListenerComponent)GetComponent(1); } }
    /// <summary>
    /// Slot 1 holds observer lists; the four methods below come in two pairs, one taking a whole
    /// list and one taking a single observer.
    /// </summary>
    public bool hasActiveListener { get { return HasComponent(1); } }

    /// <summary>
    /// The component stores this exact list reference, so later edits by the caller to the same
    /// list change what observers are notified without any event.
    /// </summary>
    public void AddActiveListener(List<IActiveListener> newValue) {
        var index = 1;
        var component = (ActiveListenerComponent)CreateComponent(index, typeof(ActiveListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Used by both single-observer helpers below to announce a list change; since the list object
    /// is often the same one, the replaced event carries the same list as before and after.
    /// </summary>
    public void ReplaceActiveListener(List<IActiveListener> newValue) {
        var index = 1;
        var component = (ActiveListenerComponent)CreateComponent(index, typeof(ActiveListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveActiveListener() {
        RemoveComponent(1);
    }

    /// <summary>
    /// Reuses the stored list when slot 1 is filled, otherwise starts a new one. Example: first
    /// call with a gives a new list [a] and ReplaceActiveListener adds the slot; a second call with
    /// b appends to that same list, giving [a, b], and replaces the slot. Adding an observer twice
    /// keeps both entries.
    /// </summary>
    public void AddActiveListener(IActiveListener value) {
        var listeners = hasActiveListener ? activeListener.value : new List<IActiveListener>();
        listeners.Add(value);
        ReplaceActiveListener(listeners);
    }

    /// <summary>
    /// Reads activeListener before any check, so slot 1 must be filled when this is called.
    /// List.Remove drops only the first matching entry, leaving any duplicate. Example: with [a]
    /// and the default flag, removing a leaves a count of 0 and the slot is removed; with
    /// removeComponentWhenEmpty false the empty list is kept and the slot replaced.
    /// </summary>
    public void RemoveActiveListener(IActiveListener value, bool removeComponentWhenEmpty = true) {
        var listeners = activeListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveActiveListener();
        } else {
            ReplaceActiveListener(listeners);
        }
    }

    // AnyGuideHandHideListener (2)
    public AnyGuideHandHideListenerComponent anyGuideHandHideListener { get { return (AnyGuideHandHideListenerComponent)GetComponent(2); } }
    /// <summary>
    /// Slot 2, an observer list following the same add, replace, remove and per-observer pattern as
    /// slot 1.
    /// </summary>
    public bool hasAnyGuideHandHideListener { get { return HasComponent(2); } }

    /// <summary>
    /// Attaches the given list itself; Entitas rejects this if slot 2 is already filled.
    /// </summary>
    public void AddAnyGuideHandHideListener(List<IAnyGuideHandHideListener> newValue) {
        var index = 2;
        var component = (AnyGuideHandHideListenerComponent)CreateComponent(index, typeof(AnyGuideHandHideListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps slot 2; the previous component instance goes back to the slot's pool when it
    /// differs from the new one.
    /// </summary>
    public void ReplaceAnyGuideHandHideListener(List<IAnyGuideHandHideListener> newValue) {
        var index = 2;
        var component = (AnyGuideHandHideListenerComponent)CreateComponent(index, typeof(AnyGuideHandHideListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyGuideHandHideListener() {
        RemoveComponent(2);
    }

    /// <summary>
    /// Appends to the stored list or a fresh one, then replaces slot 2 so the change is announced;
    /// no duplicate check is made.
    /// </summary>
    public void AddAnyGuideHandHideListener(IAnyGuideHandHideListener value) {
        var listeners = hasAnyGuideHandHideListener ? anyGuideHandHideListener.value : new List<IAnyGuideHandHideListener>();
        listeners.Add(value);
        ReplaceAnyGuideHandHideListener(listeners);
    }

    /// <summary>
    /// Needs slot 2 present. Removes the first match, then either drops the slot when the list is
    /// empty and the flag is true, or re-replaces it with the shortened list.
    /// </summary>
    public void RemoveAnyGuideHandHideListener(IAnyGuideHandHideListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyGuideHandHideListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyGuideHandHideListener();
        } else {
            ReplaceAnyGuideHandHideListener(listeners);
        }
    }

    // AnyGuideHandMoveListener (3)
    public AnyGuideHandMoveListenerComponent anyGuideHandMoveListener { get { return (AnyGuideHandMoveListenerComponent)GetComponent(3); } }
    /// <summary>
    /// Slot 3, an observer list handled like slots 1 and 2.
    /// </summary>
    public bool hasAnyGuideHandMoveListener { get { return HasComponent(3); } }

    /// <summary>
    /// Takes the list by reference; a filled slot 3 makes AddComponent fail.
    /// </summary>
    public void AddAnyGuideHandMoveListener(List<IAnyGuideHandMoveListener> newValue) {
        var index = 3;
        var component = (AnyGuideHandMoveListenerComponent)CreateComponent(index, typeof(AnyGuideHandMoveListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyGuideHandMoveListener(List<IAnyGuideHandMoveListener> newValue) {
        var index = 3;
        var component = (AnyGuideHandMoveListenerComponent)CreateComponent(index, typeof(AnyGuideHandMoveListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyGuideHandMoveListener() {
        RemoveComponent(3);
    }

    /// <summary>
    /// Example: slot 3 empty, so a new list receives value and ReplaceAnyGuideHandMoveListener adds
    /// the slot; later calls grow that same list.
    /// </summary>
    public void AddAnyGuideHandMoveListener(IAnyGuideHandMoveListener value) {
        var listeners = hasAnyGuideHandMoveListener ? anyGuideHandMoveListener.value : new List<IAnyGuideHandMoveListener>();
        listeners.Add(value);
        ReplaceAnyGuideHandMoveListener(listeners);
    }

    /// <summary>
    /// Slot 3 must exist because its value is read first; an observer not in the list leaves the
    /// count unchanged, so the slot is still replaced, or removed if it was already empty.
    /// </summary>
    public void RemoveAnyGuideHandMoveListener(IAnyGuideHandMoveListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyGuideHandMoveListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyGuideHandMoveListener();
        } else {
            ReplaceAnyGuideHandMoveListener(listeners);
        }
    }

    // AnyGuideHandMoveXListener (4)
    public AnyGuideHandMoveXListenerComponent anyGuideHandMoveXListener { get { return (AnyGuideHandMoveXListenerComponent)GetComponent(4); } }
    /// <summary>
    /// Slot 4, an observer list handled like the slots above.
    /// </summary>
    public bool hasAnyGuideHandMoveXListener { get { return HasComponent(4); } }

    public void AddAnyGuideHandMoveXListener(List<IAnyGuideHandMoveXListener> newValue) {
        var index = 4;
        var component = (AnyGuideHandMoveXListenerComponent)CreateComponent(index, typeof(AnyGuideHandMoveXListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyGuideHandMoveXListener(List<IAnyGuideHandMoveXListener> newValue) {
        var index = 4;
        var component = (AnyGuideHandMoveXListenerComponent)CreateComponent(index, typeof(AnyGuideHandMoveXListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyGuideHandMoveXListener() {
        RemoveComponent(4);
    }

    /// <summary>
    /// Edits the stored list in place before announcing it, so anything holding that list sees the
    /// new entry at once.
    /// </summary>
    public void AddAnyGuideHandMoveXListener(IAnyGuideHandMoveXListener value) {
        var listeners = hasAnyGuideHandMoveXListener ? anyGuideHandMoveXListener.value : new List<IAnyGuideHandMoveXListener>();
        listeners.Add(value);
        ReplaceAnyGuideHandMoveXListener(listeners);
    }

    /// <summary>
    /// Same removal rule as the other listener slots: requires slot 4, removes one matching entry,
    /// and removes the slot only when the list empties and removeComponentWhenEmpty is true.
    /// </summary>
    public void RemoveAnyGuideHandMoveXListener(IAnyGuideHandMoveXListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyGuideHandMoveXListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyGuideHandMoveXListener();
        } else {
            ReplaceAnyGuideHandMoveXListener(listeners);
        }
    }

    // AnyGuideHandShowListener (5)
    public AnyGuideHandShowListenerComponent anyGuideHandShowListener { get { return (AnyGuideHandShowListenerComponent)GetComponent(5); } }
    /// <summary>
    /// Slot 5, an observer list.
    /// </summary>
    public bool hasAnyGuideHandShowListener { get { return HasComponent(5); } }

    public void AddAnyGuideHandShowListener(List<IAnyGuideHandShowListener> newValue) {
        var index = 5;
        var component = (AnyGuideHandShowListenerComponent)CreateComponent(index, typeof(AnyGuideHandShowListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyGuideHandShowListener(List<IAnyGuideHandShowListener> newValue) {
        var index = 5;
        var component = (AnyGuideHandShowListenerComponent)CreateComponent(index, typeof(AnyGuideHandShowListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyGuideHandShowListener() {
        RemoveComponent(5);
    }

    /// <summary>
    /// Creates the list on first use; otherwise appends to the existing one and replaces slot 5.
    /// </summary>
    public void AddAnyGuideHandShowListener(IAnyGuideHandShowListener value) {
        var listeners = hasAnyGuideHandShowListener ? anyGuideHandShowListener.value : new List<IAnyGuideHandShowListener>();
        listeners.Add(value);
        ReplaceAnyGuideHandShowListener(listeners);
    }

    /// <summary>
    /// Requires slot 5; an empty result removes the slot under the default flag, otherwise the same
    /// list is re-attached.
    /// </summary>
    public void RemoveAnyGuideHandShowListener(IAnyGuideHandShowListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyGuideHandShowListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyGuideHandShowListener();
        } else {
            ReplaceAnyGuideHandShowListener(listeners);
        }
    }

    // AnyKeyTouchedListener (6)
    public AnyKeyTouchedListenerComponent anyKeyTouchedListener { get { return (AnyKeyTouchedListenerComponent)GetComponent(6); } }
    /// <summary>
    /// Slot 6, an observer list.
    /// </summary>
    public bool hasAnyKeyTouchedListener { get { return HasComponent(6); } }

    public void AddAnyKeyTouchedListener(List<IAnyKeyTouchedListener> newValue) {
        var index = 6;
        var component = (AnyKeyTouchedListenerComponent)CreateComponent(index, typeof(AnyKeyTouchedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyKeyTouchedListener(List<IAnyKeyTouchedListener> newValue) {
        var index = 6;
        var component = (AnyKeyTouchedListenerComponent)CreateComponent(index, typeof(AnyKeyTouchedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyKeyTouchedListener() {
        RemoveComponent(6);
    }

    /// <summary>
    /// Appends one observer and replaces slot 6; calling it twice with the same observer stores it
    /// twice.
    /// </summary>
    public void AddAnyKeyTouchedListener(IAnyKeyTouchedListener value) {
        var listeners = hasAnyKeyTouchedListener ? anyKeyTouchedListener.value : new List<IAnyKeyTouchedListener>();
        listeners.Add(value);
        ReplaceAnyKeyTouchedListener(listeners);
    }

    /// <summary>
    /// Requires slot 6; with [a, a] removing a leaves [a], so the slot is replaced rather than
    /// removed.
    /// </summary>
    public void RemoveAnyKeyTouchedListener(IAnyKeyTouchedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyKeyTouchedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyKeyTouchedListener();
        } else {
            ReplaceAnyKeyTouchedListener(listeners);
        }
    }

    // AnyKeyWarningListener (7)
    public AnyKeyWarningListenerComponent anyKeyWarningListener { get { return (AnyKeyWarningListenerComponent)GetComponent(7); } }
    /// <summary>
    /// Slot 7, an observer list.
    /// </summary>
    public bool hasAnyKeyWarningListener { get { return HasComponent(7); } }

    public void AddAnyKeyWarningListener(List<IAnyKeyWarningListener> newValue) {
        var index = 7;
        var component = (AnyKeyWarningListenerComponent)CreateComponent(index, typeof(AnyKeyWarningListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyKeyWarningListener(List<IAnyKeyWarningListener> newValue) {
        var index = 7;
        var component = (AnyKeyWarningListenerComponent)CreateComponent(index, typeof(AnyKeyWarningListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyKeyWarningListener() {
        RemoveComponent(7);
    }

    /// <summary>
    /// Same as the other single-observer adds: reuse or create the list, append, then replace slot
    /// 7.
    /// </summary>
    public void AddAnyKeyWarningListener(IAnyKeyWarningListener value) {
        var listeners = hasAnyKeyWarningListener ? anyKeyWarningListener.value : new List<IAnyKeyWarningListener>();
        listeners.Add(value);
        ReplaceAnyKeyWarningListener(listeners);
    }

    /// <summary>
    /// Requires slot 7; the slot disappears only when the list reaches 0 entries and the flag is
    /// left true.
    /// </summary>
    public void RemoveAnyKeyWarningListener(IAnyKeyWarningListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyKeyWarningListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyKeyWarningListener();
        } else {
            ReplaceAnyKeyWarningListener(listeners);
        }
    }

    // Asset (8)
    public AssetComponent asset { get { return (AssetComponent)GetComponent(8); } }
    /// <summary>
    /// Slot 8 holds a single name string; the getter above throws when the slot is empty.
    /// </summary>
    public bool hasAsset { get { return HasComponent(8); } }

    /// <summary>
    /// The string is stored as given, including null; fails if slot 8 is already filled.
    /// </summary>
    public void AddAsset(string newName) {
        var index = 8;
        var component = (AssetComponent)CreateComponent(index, typeof(AssetComponent));
        component.name = newName;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps slot 8, raising a replaced event when it was present.
    /// </summary>
    public void ReplaceAsset(string newName) {
        var index = 8;
        var component = (AssetComponent)CreateComponent(index, typeof(AssetComponent));
        component.name = newName;
        ReplaceComponent(index, component);
    }

    public void RemoveAsset() {
        RemoveComponent(8);
    }

    // BendKey (9)
    public BendKeyComponent bendKey { get { return (BendKeyComponent)GetComponent(9); } }
    /// <summary>
    /// Slot 9 holds a list of KeyModel entries together with a speed.
    /// </summary>
    public bool hasBendKey { get { return HasComponent(9); } }

    /// <summary>
    /// Both fields are set before attaching because a pooled instance may carry the previous list
    /// and speed. The list is stored by reference.
    /// </summary>
    public void AddBendKey(List<KeyModel> newKeyList, float newSpeed) {
        var index = 9;
        var component = (BendKeyComponent)CreateComponent(index, typeof(BendKeyComponent));
        component.keyList = newKeyList;
        component.speed = newSpeed;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps slot 9 with a freshly filled instance, so both values are always written
    /// together.
    /// </summary>
    public void ReplaceBendKey(List<KeyModel> newKeyList, float newSpeed) {
        var index = 9;
        var component = (BendKeyComponent)CreateComponent(index, typeof(BendKeyComponent));
        component.keyList = newKeyList;
        component.speed = newSpeed;
        ReplaceComponent(index, component);
    }

    public void RemoveBendKey() {
        RemoveComponent(9);
    }

    // Destroyed (10)
    public bool isDestroyed {
        // Slot 10 is a flag: present means true.
        get { return HasComponent(10); }
        set {
            // Setting the current value does nothing, which avoids the errors Entitas raises when
            // adding a filled slot or removing an empty one.
            if (value != isDestroyed) {
                var index = 10;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Takes a released marker from the slot's pool when there is one, else the
                    // shared static instance; either way the marker is the same kind of field-less
                    // object.
                    var component = componentPool.Count > 0 ? componentPool.Pop() : destroyedComponent;
                    AddComponent(index, component);
                } else {
                    // Returns the marker to the slot's pool, so the shared static instance can
                    // later be popped for another entity.
                    RemoveComponent(index);
                }
            }
        }
    }

    // DoubleKey (11)
    public DoubleKeyComponent doubleKey { get { return (DoubleKeyComponent)GetComponent(11); } }
    /// <summary>
    /// Slot 11 holds a distance and two touch flags.
    /// </summary>
    public bool hasDoubleKey { get { return HasComponent(11); } }

    /// <summary>
    /// All three values are written into the possibly reused instance before AddComponent, which
    /// fails if slot 11 is filled.
    /// </summary>
    public void AddDoubleKey(float newDistance, bool newIsTouchedKey1, bool newIsTouchedKey2) {
        var index = 11;
        var component = (DoubleKeyComponent)CreateComponent(index, typeof(DoubleKeyComponent));
        component.distance = newDistance;
        component.isTouchedKey1 = newIsTouchedKey1;
        component.isTouchedKey2 = newIsTouchedKey2;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing is the way to update one touch flag: pass the current distance and the other flag
    /// unchanged, since every call writes all three.
    /// </summary>
    public void ReplaceDoubleKey(float newDistance, bool newIsTouchedKey1, bool newIsTouchedKey2) {
        var index = 11;
        var component = (DoubleKeyComponent)CreateComponent(index, typeof(DoubleKeyComponent));
        component.distance = newDistance;
        component.isTouchedKey1 = newIsTouchedKey1;
        component.isTouchedKey2 = newIsTouchedKey2;
        ReplaceComponent(index, component);
    }

    public void RemoveDoubleKey() {
        RemoveComponent(11);
    }

    // GuideHandHide (12)
    public GuideHandHideComponent guideHandHide { get { return (GuideHandHideComponent)GetComponent(12); } }
    /// <summary>
    /// Slot 12 holds a list of road numbers and a key index.
    /// </summary>
    public bool hasGuideHandHide { get { return HasComponent(12); } }

    /// <summary>
    /// The Roads list is stored by reference; fails if slot 12 is filled.
    /// </summary>
    public void AddGuideHandHide(List<int> newRoads, int newKeyIndex) {
        var index = 12;
        var component = (GuideHandHideComponent)CreateComponent(index, typeof(GuideHandHideComponent));
        component.Roads = newRoads;
        component.KeyIndex = newKeyIndex;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps slot 12 with both values written.
    /// </summary>
    public void ReplaceGuideHandHide(List<int> newRoads, int newKeyIndex) {
        var index = 12;
        var component = (GuideHandHideComponent)CreateComponent(index, typeof(GuideHandHideComponent));
        component.Roads = newRoads;
        component.KeyIndex = newKeyIndex;
        ReplaceComponent(index, component);
    }

    public void RemoveGuideHandHide() {
        RemoveComponent(12);
    }

    // GuideHandMove (13)
    public GuideHandMoveComponent guideHandMove { get { return (GuideHandMoveComponent)GetComponent(13); } }
    /// <summary>
    /// Slot 13 holds a road, a destination position and a duration.
    /// </summary>
    public bool hasGuideHandMove { get { return HasComponent(13); } }

    /// <summary>
    /// All three values are copied onto the created instance; Vector3 is a struct, so the position
    /// is copied, not shared.
    /// </summary>
    public void AddGuideHandMove(int newRoad, Vector3 newDestPos, float newDuration) {
        var index = 13;
        var component = (GuideHandMoveComponent)CreateComponent(index, typeof(GuideHandMoveComponent));
        component.Road = newRoad;
        component.DestPos = newDestPos;
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps slot 13; each call writes road, destination and duration together.
    /// </summary>
    public void ReplaceGuideHandMove(int newRoad, Vector3 newDestPos, float newDuration) {
        var index = 13;
        var component = (GuideHandMoveComponent)CreateComponent(index, typeof(GuideHandMoveComponent));
        component.Road = newRoad;
        component.DestPos = newDestPos;
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveGuideHandMove() {
        RemoveComponent(13);
    }

    // GuideHandMoveX (14)
    public GuideHandMoveXComponent guideHandMoveX { get { return (GuideHandMoveXComponent)GetComponent(14); } }
    /// <summary>
    /// Slot 14 holds a road, an x value, a duration and a completion callback.
    /// </summary>
    public bool hasGuideHandMoveX { get { return HasComponent(14); } }

    /// <summary>
    /// The callback delegate is stored as given, including null; fails if slot 14 is filled.
    /// </summary>
    public void AddGuideHandMoveX(int newRoad, float newX, float newDuration, System.Action newOnComplete) {
        var index = 14;
        var component = (GuideHandMoveXComponent)CreateComponent(index, typeof(GuideHandMoveXComponent));
        component.Road = newRoad;
        component.X = newX;
        component.Duration = newDuration;
        component.OnComplete = newOnComplete;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps slot 14. The callback is overwritten too, so pass the existing one to keep it.
    /// </summary>
    public void ReplaceGuideHandMoveX(int newRoad, float newX, float newDuration, System.Action newOnComplete) {
        var index = 14;
        var component = (GuideHandMoveXComponent)CreateComponent(index, typeof(GuideHandMoveXComponent));
        component.Road = newRoad;
        component.X = newX;
        component.Duration = newDuration;
        component.OnComplete = newOnComplete;
        ReplaceComponent(index, component);
    }

    public void RemoveGuideHandMoveX() {
        RemoveComponent(14);
    }

    // GuideHandShow (15)
    public GuideHandShowComponent guideHandShow { get { return (GuideHandShowComponent)GetComponent(15); } }
    /// <summary>
    /// Slot 15 holds a list of road numbers and a key index, the same shape as slot 12.
    /// </summary>
    public bool hasGuideHandShow { get { return HasComponent(15); } }

    /// <summary>
    /// The list is stored by reference; fails if slot 15 is filled.
    /// </summary>
    public void AddGuideHandShow(List<int> newRoads, int newKeyIndex) {
        var index = 15;
        var component = (GuideHandShowComponent)CreateComponent(index, typeof(GuideHandShowComponent));
        component.Roads = newRoads;
        component.KeyIndex = newKeyIndex;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps slot 15 with both values written.
    /// </summary>
    public void ReplaceGuideHandShow(List<int> newRoads, int newKeyIndex) {
        var index = 15;
        var component = (GuideHandShowComponent)CreateComponent(index, typeof(GuideHandShowComponent));
        component.Roads = newRoads;
        component.KeyIndex = newKeyIndex;
        ReplaceComponent(index, component);
    }

    public void RemoveGuideHandShow() {
        RemoveComponent(15);
    }

    // KeyAnyAssetListener (16)
    public KeyAnyAssetListenerComponent keyAnyAssetListener { get { return (KeyAnyAssetListenerComponent)GetComponent(16); } }
    /// <summary>
    /// Slot 16, an observer list.
    /// </summary>
    public bool hasKeyAnyAssetListener { get { return HasComponent(16); } }

    public void AddKeyAnyAssetListener(List<IKeyAnyAssetListener> newValue) {
        var index = 16;
        var component = (KeyAnyAssetListenerComponent)CreateComponent(index, typeof(KeyAnyAssetListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceKeyAnyAssetListener(List<IKeyAnyAssetListener> newValue) {
        var index = 16;
        var component = (KeyAnyAssetListenerComponent)CreateComponent(index, typeof(KeyAnyAssetListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveKeyAnyAssetListener() {
        RemoveComponent(16);
    }

    /// <summary>
    /// Reuses or creates the list, appends, and replaces slot 16 so the change is announced.
    /// </summary>
    public void AddKeyAnyAssetListener(IKeyAnyAssetListener value) {
        var listeners = hasKeyAnyAssetListener ? keyAnyAssetListener.value : new List<IKeyAnyAssetListener>();
        listeners.Add(value);
        ReplaceKeyAnyAssetListener(listeners);
    }

    /// <summary>
    /// Requires slot 16; removes one matching entry and removes the slot when the list empties
    /// under the default flag.
    /// </summary>
    public void RemoveKeyAnyAssetListener(IKeyAnyAssetListener value, bool removeComponentWhenEmpty = true) {
        var listeners = keyAnyAssetListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveKeyAnyAssetListener();
        } else {
            ReplaceKeyAnyAssetListener(listeners);
        }
    }

    // KeyAutoPlay (17)
    public bool isKeyAutoPlay {
        // Slot 17 is a flag: present means true.
        get { return HasComponent(17); }
        set {
            // Equal values are ignored, so repeated sets are harmless.
            if (value != isKeyAutoPlay) {
                var index = 17;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Pooled marker if available, otherwise the shared static instance for this
                    // slot.
                    var component = componentPool.Count > 0 ? componentPool.Pop() : keyAutoPlayComponent;
                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // KeyAutoPlayListener (18)
    public KeyAutoPlayListenerComponent keyAutoPlayListener { get { return (KeyAutoPlayListenerComponent)GetComponent(18); } }
    /// <summary>
    /// Slot 18, an observer list.
    /// </summary>
    public bool hasKeyAutoPlayListener { get { return HasComponent(18); } }

    public void AddKeyAutoPlayListener(List<IKeyAutoPlayListener> newValue) {
        var index = 18;
        var component = (KeyAutoPlayListenerComponent)CreateComponent(index, typeof(KeyAutoPlayListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceKeyAutoPlayListener(List<IKeyAutoPlayListener> newValue) {
        var index = 18;
        var component = (KeyAutoPlayListenerComponent)CreateComponent(index, typeof(KeyAutoPlayListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveKeyAutoPlayListener() {
        RemoveComponent(18);
    }

    /// <summary>
    /// Appends to the stored list or a new one and replaces slot 18.
    /// </summary>
    public void AddKeyAutoPlayListener(IKeyAutoPlayListener value) {
        var listeners = hasKeyAutoPlayListener ? keyAutoPlayListener.value : new List<IKeyAutoPlayListener>();
        listeners.Add(value);
        ReplaceKeyAutoPlayListener(listeners);
    }

    /// <summary>
    /// Requires slot 18 to be present before removing.
    /// </summary>
    public void RemoveKeyAutoPlayListener(IKeyAutoPlayListener value, bool removeComponentWhenEmpty = true) {
        var listeners = keyAutoPlayListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveKeyAutoPlayListener();
        } else {
            ReplaceKeyAutoPlayListener(listeners);
        }
    }

    // KeyDestroyedListener (19)
    public KeyDestroyedListenerComponent keyDestroyedListener { get { return (KeyDestroyedListenerComponent)GetComponent(19); } }
    /// <summary>
    /// Slot 19, an observer list.
    /// </summary>
    public bool hasKeyDestroyedListener { get { return HasComponent(19); } }

    public void AddKeyDestroyedListener(List<IKeyDestroyedListener> newValue) {
        var index = 19;
        var component = (KeyDestroyedListenerComponent)CreateComponent(index, typeof(KeyDestroyedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceKeyDestroyedListener(List<IKeyDestroyedListener> newValue) {
        var index = 19;
        var component = (KeyDestroyedListenerComponent)CreateComponent(index, typeof(KeyDestroyedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveKeyDestroyedListener() {
        RemoveComponent(19);
    }

    /// <summary>
    /// Same per-observer add as the other listener slots, for slot 19.
    /// </summary>
    public void AddKeyDestroyedListener(IKeyDestroyedListener value) {
        var listeners = hasKeyDestroyedListener ? keyDestroyedListener.value : new List<IKeyDestroyedListener>();
        listeners.Add(value);
        ReplaceKeyDestroyedListener(listeners);
    }

    /// <summary>
    /// Requires slot 19; empties remove the slot only when removeComponentWhenEmpty is true.
    /// </summary>
    public void RemoveKeyDestroyedListener(IKeyDestroyedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = keyDestroyedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveKeyDestroyedListener();
        } else {
            ReplaceKeyDestroyedListener(listeners);
        }
    }

    // KeyHeight (20)
    public KeyHeightComponent keyHeight { get { return (KeyHeightComponent)GetComponent(20); } }
    /// <summary>
    /// Slot 20 holds a single float.
    /// </summary>
    public bool hasKeyHeight { get { return HasComponent(20); } }

    /// <summary>
    /// Fails if slot 20 is filled; the float is written before attaching.
    /// </summary>
    public void AddKeyHeight(float newValue) {
        var index = 20;
        var component = (KeyHeightComponent)CreateComponent(index, typeof(KeyHeightComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps slot 20.
    /// </summary>
    public void ReplaceKeyHeight(float newValue) {
        var index = 20;
        var component = (KeyHeightComponent)CreateComponent(index, typeof(KeyHeightComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveKeyHeight() {
        RemoveComponent(20);
    }

    // KeyIndex (21)
    public KeyIndexComponent keyIndex { get { return (KeyIndexComponent)GetComponent(21); } }
    /// <summary>
    /// Slot 21 holds a single int.
    /// </summary>
    public bool hasKeyIndex { get { return HasComponent(21); } }

    /// <summary>
    /// Fails if slot 21 is filled; use ReplaceKeyIndex to change it.
    /// </summary>
    public void AddKeyIndex(int newValue) {
        var index = 21;
        var component = (KeyIndexComponent)CreateComponent(index, typeof(KeyIndexComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps slot 21, raising a replaced event when present.
    /// </summary>
    public void ReplaceKeyIndex(int newValue) {
        var index = 21;
        var component = (KeyIndexComponent)CreateComponent(index, typeof(KeyIndexComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveKeyIndex() {
        RemoveComponent(21);
    }

    // KeyMiss (22)
    public bool isKeyMiss {
        // Slot 22 is a flag: present means true.
        get { return HasComponent(22); }
        set {
            // Only a change of value touches the entity, so setting true twice attaches one
            // marker.
            if (value != isKeyMiss) {
                var index = 22;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Falls back to the shared static marker only when slot 22's pool is empty.
                    var component = componentPool.Count > 0 ? componentPool.Pop() : keyMissComponent;
                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // KeyMissListener (23)
    public KeyMissListenerComponent keyMissListener { get { return (KeyMissListenerComponent)GetComponent(23); } }
    /// <summary>
    /// Slot 23, an observer list.
    /// </summary>
    public bool hasKeyMissListener { get { return HasComponent(23); } }

    public void AddKeyMissListener(List<IKeyMissListener> newValue) {
        var index = 23;
        var component = (KeyMissListenerComponent)CreateComponent(index, typeof(KeyMissListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceKeyMissListener(List<IKeyMissListener> newValue) {
        var index = 23;
        var component = (KeyMissListenerComponent)CreateComponent(index, typeof(KeyMissListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveKeyMissListener() {
        RemoveComponent(23);
    }

    /// <summary>
    /// Appends one observer and replaces slot 23.
    /// </summary>
    public void AddKeyMissListener(IKeyMissListener value) {
        var listeners = hasKeyMissListener ? keyMissListener.value : new List<IKeyMissListener>();
        listeners.Add(value);
        ReplaceKeyMissListener(listeners);
    }

    /// <summary>
    /// Requires slot 23; removes the first match only.
    /// </summary>
    public void RemoveKeyMissListener(IKeyMissListener value, bool removeComponentWhenEmpty = true) {
        var listeners = keyMissListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveKeyMissListener();
        } else {
            ReplaceKeyMissListener(listeners);
        }
    }

    // KeyParentListener (24)
    public KeyParentListenerComponent keyParentListener { get { return (KeyParentListenerComponent)GetComponent(24); } }
    /// <summary>
    /// Slot 24, an observer list.
    /// </summary>
    public bool hasKeyParentListener { get { return HasComponent(24); } }

    public void AddKeyParentListener(List<IKeyParentListener> newValue) {
        var index = 24;
        var component = (KeyParentListenerComponent)CreateComponent(index, typeof(KeyParentListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceKeyParentListener(List<IKeyParentListener> newValue) {
        var index = 24;
        var component = (KeyParentListenerComponent)CreateComponent(index, typeof(KeyParentListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveKeyParentListener() {
        RemoveComponent(24);
    }

    /// <summary>
    /// Appends one observer and replaces slot 24.
    /// </summary>
    public void AddKeyParentListener(IKeyParentListener value) {
        var listeners = hasKeyParentListener ? keyParentListener.value : new List<IKeyParentListener>();
        listeners.Add(value);
        ReplaceKeyParentListener(listeners);
    }

    /// <summary>
    /// Requires slot 24; an empty list removes it under the default flag.
    /// </summary>
    public void RemoveKeyParentListener(IKeyParentListener value, bool removeComponentWhenEmpty = true) {
        var listeners = keyParentListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveKeyParentListener();
        } else {
            ReplaceKeyParentListener(listeners);
        }
    }

    // KeyParentRemovedListener (25)
    public KeyParentRemovedListenerComponent keyParentRemovedListener { get { return (KeyParentRemovedListenerComponent)GetComponent(25); } }
    /// <summary>
    /// Slot 25, an observer list.
    /// </summary>
    public bool hasKeyParentRemovedListener { get { return HasComponent(25); } }

    public void AddKeyParentRemovedListener(List<IKeyParentRemovedListener> newValue) {
        var index = 25;
        var component = (KeyParentRemovedListenerComponent)CreateComponent(index, typeof(KeyParentRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceKeyParentRemovedListener(List<IKeyParentRemovedListener> newValue) {
        var index = 25;
        var component = (KeyParentRemovedListenerComponent)CreateComponent(index, typeof(KeyParentRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveKeyParentRemovedListener() {
        RemoveComponent(25);
    }

    /// <summary>
    /// Appends one observer and replaces slot 25.
    /// </summary>
    public void AddKeyParentRemovedListener(IKeyParentRemovedListener value) {
        var listeners = hasKeyParentRemovedListener ? keyParentRemovedListener.value : new List<IKeyParentRemovedListener>();
        listeners.Add(value);
        ReplaceKeyParentRemovedListener(listeners);
    }

    /// <summary>
    /// Requires slot 25; otherwise the same removal rule as the other listener slots.
    /// </summary>
    public void RemoveKeyParentRemovedListener(IKeyParentRemovedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = keyParentRemovedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveKeyParentRemovedListener();
        } else {
            ReplaceKeyParentRemovedListener(listeners);
        }
    }

    // KeyPositionListener (26)
    public KeyPositionListenerComponent keyPositionListener { get { return (KeyPositionListenerComponent)GetComponent(26); } }
    /// <summary>
    /// Slot 26, an observer list.
    /// </summary>
    public bool hasKeyPositionListener { get { return HasComponent(26); } }

    public void AddKeyPositionListener(List<IKeyPositionListener> newValue) {
        var index = 26;
        var component = (KeyPositionListenerComponent)CreateComponent(index, typeof(KeyPositionListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceKeyPositionListener(List<IKeyPositionListener> newValue) {
        var index = 26;
        var component = (KeyPositionListenerComponent)CreateComponent(index, typeof(KeyPositionListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveKeyPositionListener() {
        RemoveComponent(26);
    }

    /// <summary>
    /// Appends one observer and replaces slot 26.
    /// </summary>
    public void AddKeyPositionListener(IKeyPositionListener value) {
        var listeners = hasKeyPositionListener ? keyPositionListener.value : new List<IKeyPositionListener>();
        listeners.Add(value);
        ReplaceKeyPositionListener(listeners);
    }

    /// <summary>
    /// Requires slot 26; removes one match, then drops or re-attaches the list.
    /// </summary>
    public void RemoveKeyPositionListener(IKeyPositionListener value, bool removeComponentWhenEmpty = true) {
        var listeners = keyPositionListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveKeyPositionListener();
        } else {
            ReplaceKeyPositionListener(listeners);
        }
    }

    // KeyRevival (27)
    public bool isKeyRevival {
        // Slot 27 is a flag: present means true.
        get { return HasComponent(27); }
        set {
            if (value != isKeyRevival) {
                var index = 27;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Pooled marker if available, else the shared static one for this slot.
                    var component = componentPool.Count > 0 ? componentPool.Pop() : keyRevivalComponent;
                    AddComponent(index, component);
                } else {
                    // Releases the marker to slot 27's pool.
                    RemoveComponent(index);
                }
            }
        }
    }

    // KeyRevivalListener (28)
    public KeyRevivalListenerComponent keyRevivalListener { get { return (KeyRevivalListenerComponent)GetComponent(28); } }
    /// <summary>
    /// Slot 28, an observer list.
    /// </summary>
    public bool hasKeyRevivalListener { get { return HasComponent(28); } }

    public void AddKeyRevivalListener(List<IKeyRevivalListener> newValue) {
        var index = 28;
        var component = (KeyRevivalListenerComponent)CreateComponent(index, typeof(KeyRevivalListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceKeyRevivalListener(List<IKeyRevivalListener> newValue) {
        var index = 28;
        var component = (KeyRevivalListenerComponent)CreateComponent(index, typeof(KeyRevivalListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveKeyRevivalListener() {
        RemoveComponent(28);
    }

    /// <summary>
    /// Appends one observer and replaces slot 28.
    /// </summary>
    public void AddKeyRevivalListener(IKeyRevivalListener value) {
        var listeners = hasKeyRevivalListener ? keyRevivalListener.value : new List<IKeyRevivalListener>();
        listeners.Add(value);
        ReplaceKeyRevivalListener(listeners);
    }

    /// <summary>
    /// Requires slot 28 before removing.
    /// </summary>
    public void RemoveKeyRevivalListener(IKeyRevivalListener value, bool removeComponentWhenEmpty = true) {
        var listeners = keyRevivalListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveKeyRevivalListener();
        } else {
            ReplaceKeyRevivalListener(listeners);
        }
    }

    // KeyRoad (29)
    public KeyRoadComponent keyRoad { get { return (KeyRoadComponent)GetComponent(29); } }
    /// <summary>
    /// Slot 29 holds a single int.
    /// </summary>
    public bool hasKeyRoad { get { return HasComponent(29); } }

    /// <summary>
    /// Fails if slot 29 is filled.
    /// </summary>
    public void AddKeyRoad(int newValue) {
        var index = 29;
        var component = (KeyRoadComponent)CreateComponent(index, typeof(KeyRoadComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps slot 29.
    /// </summary>
    public void ReplaceKeyRoad(int newValue) {
        var index = 29;
        var component = (KeyRoadComponent)CreateComponent(index, typeof(KeyRoadComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveKeyRoad() {
        RemoveComponent(29);
    }

    // KeyTouched (30)
    public KeyTouchedComponent keyTouched { get { return (KeyTouchedComponent)GetComponent(30); } }
    /// <summary>
    /// Slot 30 holds a single bool, kept as data rather than as a flag slot, so an entity can have
    /// the slot present with a false value.
    /// </summary>
    public bool hasKeyTouched { get { return HasComponent(30); } }

    /// <summary>
    /// Fails if slot 30 is filled; set the slot's value through ReplaceKeyTouched afterwards.
    /// </summary>
    public void AddKeyTouched(bool newValue) {
        var index = 30;
        var component = (KeyTouchedComponent)CreateComponent(index, typeof(KeyTouchedComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps slot 30, so a reactive system sees a change even when the bool keeps its old
    /// value.
    /// </summary>
    public void ReplaceKeyTouched(bool newValue) {
        var index = 30;
        var component = (KeyTouchedComponent)CreateComponent(index, typeof(KeyTouchedComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveKeyTouched() {
        RemoveComponent(30);
    }

    // KeyType (31)
    public KeyTypeComponent keyType { get { return (KeyTypeComponent)GetComponent(31); } }
    /// <summary>
    /// Slot 31 holds a KeyType value.
    /// </summary>
    public bool hasKeyType { get { return HasComponent(31); } }

    /// <summary>
    /// Fails if slot 31 is filled.
    /// </summary>
    public void AddKeyType(KeyType newType) {
        var index = 31;
        var component = (KeyTypeComponent)CreateComponent(index, typeof(KeyTypeComponent));
        component.type = newType;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps slot 31.
    /// </summary>
    public void ReplaceKeyType(KeyType newType) {
        var index = 31;
        var component = (KeyTypeComponent)CreateComponent(index, typeof(KeyTypeComponent));
        component.type = newType;
        ReplaceComponent(index, component);
    }

    public void RemoveKeyType() {
        RemoveComponent(31);
    }

    // KeyVisible (32)
    public KeyVisibleComponent keyVisible { get { return (KeyVisibleComponent)GetComponent(32); } }
    /// <summary>
    /// Slot 32 holds a visible bool; like slot 30 it is data, so present-and-false is a distinct
    /// state from absent.
    /// </summary>
    public bool hasKeyVisible { get { return HasComponent(32); } }

    /// <summary>
    /// Fails if slot 32 is filled.
    /// </summary>
    public void AddKeyVisible(bool newVisible) {
        var index = 32;
        var component = (KeyVisibleComponent)CreateComponent(index, typeof(KeyVisibleComponent));
        component.visible = newVisible;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps slot 32.
    /// </summary>
    public void ReplaceKeyVisible(bool newVisible) {
        var index = 32;
        var component = (KeyVisibleComponent)CreateComponent(index, typeof(KeyVisibleComponent));
        component.visible = newVisible;
        ReplaceComponent(index, component);
    }

    public void RemoveKeyVisible() {
        RemoveComponent(32);
    }

    // KeyVisibleListener (33)
    public KeyVisibleListenerComponent keyVisibleListener { get { return (KeyVisibleListenerComponent)GetComponent(33); } }
    /// <summary>
    /// Slot 33, an observer list.
    /// </summary>
    public bool hasKeyVisibleListener { get { return HasComponent(33); } }

    public void AddKeyVisibleListener(List<IKeyVisibleListener> newValue) {
        var index = 33;
        var component = (KeyVisibleListenerComponent)CreateComponent(index, typeof(KeyVisibleListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceKeyVisibleListener(List<IKeyVisibleListener> newValue) {
        var index = 33;
        var component = (KeyVisibleListenerComponent)CreateComponent(index, typeof(KeyVisibleListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveKeyVisibleListener() {
        RemoveComponent(33);
    }

    /// <summary>
    /// Appends one observer and replaces slot 33.
    /// </summary>
    public void AddKeyVisibleListener(IKeyVisibleListener value) {
        var listeners = hasKeyVisibleListener ? keyVisibleListener.value : new List<IKeyVisibleListener>();
        listeners.Add(value);
        ReplaceKeyVisibleListener(listeners);
    }

    /// <summary>
    /// Requires slot 33; removes one match.
    /// </summary>
    public void RemoveKeyVisibleListener(IKeyVisibleListener value, bool removeComponentWhenEmpty = true) {
        var listeners = keyVisibleListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveKeyVisibleListener();
        } else {
            ReplaceKeyVisibleListener(listeners);
        }
    }

    // KeyVisibleRemovedListener (34)
    public KeyVisibleRemovedListenerComponent keyVisibleRemovedListener { get { return (KeyVisibleRemovedListenerComponent)GetComponent(34); } }
    /// <summary>
    /// Slot 34, an observer list.
    /// </summary>
    public bool hasKeyVisibleRemovedListener { get { return HasComponent(34); } }

    public void AddKeyVisibleRemovedListener(List<IKeyVisibleRemovedListener> newValue) {
        var index = 34;
        var component = (KeyVisibleRemovedListenerComponent)CreateComponent(index, typeof(KeyVisibleRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceKeyVisibleRemovedListener(List<IKeyVisibleRemovedListener> newValue) {
        var index = 34;
        var component = (KeyVisibleRemovedListenerComponent)CreateComponent(index, typeof(KeyVisibleRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveKeyVisibleRemovedListener() {
        RemoveComponent(34);
    }

    /// <summary>
    /// Appends one observer and replaces slot 34.
    /// </summary>
    public void AddKeyVisibleRemovedListener(IKeyVisibleRemovedListener value) {
        var listeners = hasKeyVisibleRemovedListener ? keyVisibleRemovedListener.value : new List<IKeyVisibleRemovedListener>();
        listeners.Add(value);
        ReplaceKeyVisibleRemovedListener(listeners);
    }

    /// <summary>
    /// Requires slot 34; an empty list removes it under the default flag.
    /// </summary>
    public void RemoveKeyVisibleRemovedListener(IKeyVisibleRemovedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = keyVisibleRemovedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveKeyVisibleRemovedListener();
        } else {
            ReplaceKeyVisibleRemovedListener(listeners);
        }
    }

    // KeyWarning (35)
    public bool isKeyWarning {
        // Slot 35 is a flag: present means true.
        get { return HasComponent(35); }
        set {
            if (value != isKeyWarning) {
                var index = 35;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Pooled marker if available, else the shared static one for this slot.
                    var component = componentPool.Count > 0 ? componentPool.Pop() : keyWarningComponent;
                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    // LinkKey (36)
    public LinkKeyComponent linkKey { get { return (LinkKeyComponent)GetComponent(36); } }
    /// <summary>
    /// Slot 36 holds a KeyModel list and a speed, the same shape as slot 9.
    /// </summary>
    public bool hasLinkKey { get { return HasComponent(36); } }

    /// <summary>
    /// The list is stored by reference; fails if slot 36 is filled.
    /// </summary>
    public void AddLinkKey(List<KeyModel> newKeyList, float newSpeed) {
        var index = 36;
        var component = (LinkKeyComponent)CreateComponent(index, typeof(LinkKeyComponent));
        component.keyList = newKeyList;
        component.speed = newSpeed;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps slot 36 with both values written.
    /// </summary>
    public void ReplaceLinkKey(List<KeyModel> newKeyList, float newSpeed) {
        var index = 36;
        var component = (LinkKeyComponent)CreateComponent(index, typeof(LinkKeyComponent));
        component.keyList = newKeyList;
        component.speed = newSpeed;
        ReplaceComponent(index, component);
    }

    public void RemoveLinkKey() {
        RemoveComponent(36);
    }

    // LongKey (37)
    public LongKeyComponent longKey { get { return (LongKeyComponent)GetComponent(37); } }
    /// <summary>
    /// Slot 37 holds a touch id and a touching flag.
    /// </summary>
    public bool hasLongKey { get { return HasComponent(37); } }

    /// <summary>
    /// Both values are written before attaching; fails if slot 37 is filled.
    /// </summary>
    public void AddLongKey(int newTouchId, bool newIsTouching) {
        var index = 37;
        var component = (LongKeyComponent)CreateComponent(index, typeof(LongKeyComponent));
        component.touchId = newTouchId;
        component.isTouching = newIsTouching;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps slot 37; both values are overwritten on every call.
    /// </summary>
    public void ReplaceLongKey(int newTouchId, bool newIsTouching) {
        var index = 37;
        var component = (LongKeyComponent)CreateComponent(index, typeof(LongKeyComponent));
        component.touchId = newTouchId;
        component.isTouching = newIsTouching;
        ReplaceComponent(index, component);
    }

    public void RemoveLongKey() {
        RemoveComponent(37);
    }

    // LongSwipingKeyInfo (38)
    public LongSwipingKeyInfoComponent longSwipingKeyInfo { get { return (LongSwipingKeyInfoComponent)GetComponent(38); } }
    /// <summary>
    /// Slot 38 holds a side flag, width, height and an int duration.
    /// </summary>
    public bool hasLongSwipingKeyInfo { get { return HasComponent(38); } }

    /// <summary>
    /// All four values are written to the possibly pooled instance; fails if slot 38 is filled.
    /// </summary>
    public void AddLongSwipingKeyInfo(bool newIsLeft, float newWidth, float newHeight, int newDuration) {
        var index = 38;
        var component = (LongSwipingKeyInfoComponent)CreateComponent(index, typeof(LongSwipingKeyInfoComponent));
        component.isLeft = newIsLeft;
        component.width = newWidth;
        component.height = newHeight;
        component.duration = newDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps slot 38; pass unchanged values back in to keep them, since all four are
    /// rewritten.
    /// </summary>
    public void ReplaceLongSwipingKeyInfo(bool newIsLeft, float newWidth, float newHeight, int newDuration) {
        var index = 38;
        var component = (LongSwipingKeyInfoComponent)CreateComponent(index, typeof(LongSwipingKeyInfoComponent));
        component.isLeft = newIsLeft;
        component.width = newWidth;
        component.height = newHeight;
        component.duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveLongSwipingKeyInfo() {
        RemoveComponent(38);
    }

    // Parent (39)
    public ParentComponent parent { get { return (ParentComponent)GetComponent(39); } }
    /// <summary>
    /// Slot 39 holds an int parent value.
    /// </summary>
    public bool hasParent { get { return HasComponent(39); } }

    /// <summary>
    /// Fails if slot 39 is filled.
    /// </summary>
    public void AddParent(int newValue) {
        var index = 39;
        var component = (ParentComponent)CreateComponent(index, typeof(ParentComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps slot 39.
    /// </summary>
    public void ReplaceParent(int newValue) {
        var index = 39;
        var component = (ParentComponent)CreateComponent(index, typeof(ParentComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveParent() {
        RemoveComponent(39);
    }

    // Position (40)
    public PositionComponent position { get { return (PositionComponent)GetComponent(40); } }
    /// <summary>
    /// Slot 40 holds a Vector3 position.
    /// </summary>
    public bool hasPosition { get { return HasComponent(40); } }

    /// <summary>
    /// The struct is copied into the component; fails if slot 40 is filled.
    /// </summary>
    public void AddPosition(Vector3 newValue) {
        var index = 40;
        var component = (PositionComponent)CreateComponent(index, typeof(PositionComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps slot 40, announcing the move to reactive systems.
    /// </summary>
    public void ReplacePosition(Vector3 newValue) {
        var index = 40;
        var component = (PositionComponent)CreateComponent(index, typeof(PositionComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePosition() {
        RemoveComponent(40);
    }

    // SingleSwipingKeyDirect (41)
    public SingleSwipingKeyDirectComponent singleSwipingKeyDirect { get { return (SingleSwipingKeyDirectComponent)GetComponent(41); } }
    /// <summary>
    /// Slot 41 holds a single bool as data.
    /// </summary>
    public bool hasSingleSwipingKeyDirect { get { return HasComponent(41); } }

    /// <summary>
    /// Fails if slot 41 is filled.
    /// </summary>
    public void AddSingleSwipingKeyDirect(bool newValue) {
        var index = 41;
        var component = (SingleSwipingKeyDirectComponent)CreateComponent(index, typeof(SingleSwipingKeyDirectComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps slot 41.
    /// </summary>
    public void ReplaceSingleSwipingKeyDirect(bool newValue) {
        var index = 41;
        var component = (SingleSwipingKeyDirectComponent)CreateComponent(index, typeof(SingleSwipingKeyDirectComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSingleSwipingKeyDirect() {
        RemoveComponent(41);
    }

    // View (42)
    public ViewComponent view { get { return (ViewComponent)GetComponent(42); } }
    /// <summary>
    /// Slot 42 holds a reference to a Unity GameObject.
    /// </summary>
    public bool hasView { get { return HasComponent(42); } }

    /// <summary>
    /// Only the reference is stored; the GameObject's lifetime is not managed here. Fails if slot
    /// 42 is filled.
    /// </summary>
    public void AddView(UnityEngine.GameObject newGameObject) {
        var index = 42;
        var component = (ViewComponent)CreateComponent(index, typeof(ViewComponent));
        component.gameObject = newGameObject;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps slot 42; the old reference is simply overwritten.
    /// </summary>
    public void ReplaceView(UnityEngine.GameObject newGameObject) {
        var index = 42;
        var component = (ViewComponent)CreateComponent(index, typeof(ViewComponent));
        component.gameObject = newGameObject;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Clears the reference by removing the slot; the GameObject itself is left as it was.
    /// </summary>
    public void RemoveView() {
        RemoveComponent(42);
    }
}
