/*
 * Holds the per-user state as Entitas components on one entity type, with each partial block
 * pairing a component index from UserStateComponentsLookup with typed accessors. Value components
 * use the same get, has, add, replace and remove pattern, and flag components are boolean
 * properties that add or remove a fieldless marker. Listener components hold a list of observer
 * objects; callers register and unregister one observer at a time, and the list is rewrapped
 * through ReplaceComponent on every change. Add requires the component to be absent, Remove
 * requires it to be present, and Replace works in either state. The Entitas base class keeps the
 * component array and the pools, and raises the change events.
 */
using System.Collections.Generic;
using Entitas;

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Casts whatever Entitas holds at this index. Entitas throws when the entity has no component
    /// there, so check hasAnyCoinAdTimesListener before reading this property.
    /// </summary>
    public AnyCoinAdTimesListenerComponent anyCoinAdTimesListener { get { return (AnyCoinAdTimesListenerComponent)GetComponent(UserStateComponentsLookup.AnyCoinAdTimesListener); } }
    public bool hasAnyCoinAdTimesListener { get { return HasComponent(UserStateComponentsLookup.AnyCoinAdTimesListener); } }

    /// <summary>
    /// Stores the caller's list object itself, not a copy. Any later edits the caller makes to that
    /// list therefore show up in the component without a replace call. Entitas throws if the entity
    /// already has this component, so use ReplaceAnyCoinAdTimesListener when it might exist.
    /// </summary>
    public void AddAnyCoinAdTimesListener(System.Collections.Generic.List<IAnyCoinAdTimesListener> newValue) {
        var index = UserStateComponentsLookup.AnyCoinAdTimesListener;
        // CreateComponent hands back a pooled instance for this index if one is waiting, or a new
        // one otherwise. A pooled instance still carries an old value, which is why the next line
        // always assigns value before the component is attached.
        var component = (AnyCoinAdTimesListenerComponent)CreateComponent(index, typeof(AnyCoinAdTimesListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works both when the component is missing and when it is present. Entitas adds the component
    /// in the first case and swaps it in the second, sending the previous instance back to the
    /// pool. The add and the swap raise different events, and listeners to either one react.
    /// </summary>
    public void ReplaceAnyCoinAdTimesListener(System.Collections.Generic.List<IAnyCoinAdTimesListener> newValue) {
        var index = UserStateComponentsLookup.AnyCoinAdTimesListener;
        var component = (AnyCoinAdTimesListenerComponent)CreateComponent(index, typeof(AnyCoinAdTimesListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas throws if the component is not present. The single-listener overload below only
    /// calls this after the list has become empty.
    /// </summary>
    public void RemoveAnyCoinAdTimesListener() {
        RemoveComponent(UserStateComponentsLookup.AnyCoinAdTimesListener);
    }

    /// <summary>
    /// Registers one observer. For example, the first call with a finds no component, builds a new
    /// list [a] and attaches it through Replace. A second call with b reuses that same list, so it
    /// becomes [a, b], and Replace raises a change for it. Nothing checks for duplicates, so adding
    /// a twice stores it twice.
    /// </summary>
    public void AddAnyCoinAdTimesListener(IAnyCoinAdTimesListener value) {
        // Reuses the stored list when there is one, so every earlier registration survives. A
        // fresh list is only made when no component exists yet.
        var list = hasAnyCoinAdTimesListener ? anyCoinAdTimesListener.value : new System.Collections.Generic.List<IAnyCoinAdTimesListener>();
        list.Add(value);
        // Replace rather than Add covers both branches. The first registration adds the component,
        // and later registrations swap in a new wrapper around the same list, so each change still
        // raises an event even though the list object itself did not change.
        ReplaceAnyCoinAdTimesListener(list);
    }

    /// <summary>
    /// The component must already be present, because the next line reads anyCoinAdTimesListener,
    /// which throws otherwise. Removing from an entity with no registered listeners is therefore an
    /// error, not a no-op.
    /// </summary>
    public void RemoveAnyCoinAdTimesListener(IAnyCoinAdTimesListener value, bool removeComponentWhenEmpty = true) {
        var list = anyCoinAdTimesListener.value;
        // List.Remove drops only the first matching entry and returns false when there is none. A
        // listener added twice needs two removals, and removing an unknown listener leaves the
        // list unchanged but still reaches the replace below.
        list.Remove(value);
        // Worked case: [a] minus a leaves Count 0, so with the default true the component is
        // removed and hasAnyCoinAdTimesListener turns false. With removeComponentWhenEmpty false
        // the empty list stays attached, and a later add reuses it.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyCoinAdTimesListener();
        } else {
            ReplaceAnyCoinAdTimesListener(list);
        }
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Reads the list of coin observers; it throws in Entitas when hasAnyCoinListener is false.
    /// </summary>
    public AnyCoinListenerComponent anyCoinListener { get { return (AnyCoinListenerComponent)GetComponent(UserStateComponentsLookup.AnyCoinListener); } }
    public bool hasAnyCoinListener { get { return HasComponent(UserStateComponentsLookup.AnyCoinListener); } }

    /// <summary>
    /// Attaches the given list object as is; it throws if a coin listener component is already
    /// attached.
    /// </summary>
    public void AddAnyCoinListener(System.Collections.Generic.List<IAnyCoinListener> newValue) {
        var index = UserStateComponentsLookup.AnyCoinListener;
        var component = (AnyCoinListenerComponent)CreateComponent(index, typeof(AnyCoinListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps the coin listener component; the previous wrapper goes back to this index's
    /// pool.
    /// </summary>
    public void ReplaceAnyCoinListener(System.Collections.Generic.List<IAnyCoinListener> newValue) {
        var index = UserStateComponentsLookup.AnyCoinListener;
        var component = (AnyCoinListenerComponent)CreateComponent(index, typeof(AnyCoinListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyCoinListener() {
        RemoveComponent(UserStateComponentsLookup.AnyCoinListener);
    }

    /// <summary>
    /// Same accumulate-then-replace flow as the coin ad observers: the existing list is extended in
    /// place, or a new one is started, and then rewrapped.
    /// </summary>
    public void AddAnyCoinListener(IAnyCoinListener value) {
        var list = hasAnyCoinListener ? anyCoinListener.value : new System.Collections.Generic.List<IAnyCoinListener>();
        list.Add(value);
        ReplaceAnyCoinListener(list);
    }

    /// <summary>
    /// Needs an existing component. After removing one matching entry, an empty list detaches the
    /// component unless the flag is false; otherwise the list is rewrapped.
    /// </summary>
    public void RemoveAnyCoinListener(IAnyCoinListener value, bool removeComponentWhenEmpty = true) {
        var list = anyCoinListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyCoinListener();
        } else {
            ReplaceAnyCoinListener(list);
        }
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Returns the energy ad observer list component; guard with hasAnyEnergyAdTimesListener to
    /// avoid the Entitas exception on absence.
    /// </summary>
    public AnyEnergyAdTimesListenerComponent anyEnergyAdTimesListener { get { return (AnyEnergyAdTimesListenerComponent)GetComponent(UserStateComponentsLookup.AnyEnergyAdTimesListener); } }
    public bool hasAnyEnergyAdTimesListener { get { return HasComponent(UserStateComponentsLookup.AnyEnergyAdTimesListener); } }

    /// <summary>
    /// The list reference is kept directly. Entitas rejects this call when the component already
    /// exists.
    /// </summary>
    public void AddAnyEnergyAdTimesListener(System.Collections.Generic.List<IAnyEnergyAdTimesListener> newValue) {
        var index = UserStateComponentsLookup.AnyEnergyAdTimesListener;
        var component = (AnyEnergyAdTimesListenerComponent)CreateComponent(index, typeof(AnyEnergyAdTimesListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Safe in either state; Entitas adds the component if it is missing and otherwise swaps it.
    /// </summary>
    public void ReplaceAnyEnergyAdTimesListener(System.Collections.Generic.List<IAnyEnergyAdTimesListener> newValue) {
        var index = UserStateComponentsLookup.AnyEnergyAdTimesListener;
        var component = (AnyEnergyAdTimesListenerComponent)CreateComponent(index, typeof(AnyEnergyAdTimesListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyEnergyAdTimesListener() {
        RemoveComponent(UserStateComponentsLookup.AnyEnergyAdTimesListener);
    }

    /// <summary>
    /// Starts a list on first use and appends on later calls, then always replaces, so observers of
    /// this component see each registration.
    /// </summary>
    public void AddAnyEnergyAdTimesListener(IAnyEnergyAdTimesListener value) {
        var list = hasAnyEnergyAdTimesListener ? anyEnergyAdTimesListener.value : new System.Collections.Generic.List<IAnyEnergyAdTimesListener>();
        list.Add(value);
        ReplaceAnyEnergyAdTimesListener(list);
    }

    /// <summary>
    /// Throws if no list is attached. Example: [a, a] minus a gives [a], which is rewrapped and
    /// kept, because the count is still 1.
    /// </summary>
    public void RemoveAnyEnergyAdTimesListener(IAnyEnergyAdTimesListener value, bool removeComponentWhenEmpty = true) {
        var list = anyEnergyAdTimesListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyEnergyAdTimesListener();
        } else {
            ReplaceAnyEnergyAdTimesListener(list);
        }
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Energy observer list accessor; it throws when the component is absent.
    /// </summary>
    public AnyEnergyListenerComponent anyEnergyListener { get { return (AnyEnergyListenerComponent)GetComponent(UserStateComponentsLookup.AnyEnergyListener); } }
    public bool hasAnyEnergyListener { get { return HasComponent(UserStateComponentsLookup.AnyEnergyListener); } }

    /// <summary>
    /// Fails if the component exists; the stored list is the caller's object.
    /// </summary>
    public void AddAnyEnergyListener(System.Collections.Generic.List<IAnyEnergyListener> newValue) {
        var index = UserStateComponentsLookup.AnyEnergyListener;
        var component = (AnyEnergyListenerComponent)CreateComponent(index, typeof(AnyEnergyListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Attaches or swaps; the pooled instance gets its value overwritten before attachment.
    /// </summary>
    public void ReplaceAnyEnergyListener(System.Collections.Generic.List<IAnyEnergyListener> newValue) {
        var index = UserStateComponentsLookup.AnyEnergyListener;
        var component = (AnyEnergyListenerComponent)CreateComponent(index, typeof(AnyEnergyListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyEnergyListener() {
        RemoveComponent(UserStateComponentsLookup.AnyEnergyListener);
    }

    /// <summary>
    /// Appends to the current list or a new one; duplicates are kept.
    /// </summary>
    public void AddAnyEnergyListener(IAnyEnergyListener value) {
        var list = hasAnyEnergyListener ? anyEnergyListener.value : new System.Collections.Generic.List<IAnyEnergyListener>();
        list.Add(value);
        ReplaceAnyEnergyListener(list);
    }

    /// <summary>
    /// Precondition: the component is present. It detaches on an empty list by default, and
    /// otherwise replaces with the shortened list.
    /// </summary>
    public void RemoveAnyEnergyListener(IAnyEnergyListener value, bool removeComponentWhenEmpty = true) {
        var list = anyEnergyListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyEnergyListener();
        } else {
            ReplaceAnyEnergyListener(list);
        }
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Energy timestamp observer list accessor; check the has property first.
    /// </summary>
    public AnyEnergyTimestampListenerComponent anyEnergyTimestampListener { get { return (AnyEnergyTimestampListenerComponent)GetComponent(UserStateComponentsLookup.AnyEnergyTimestampListener); } }
    public bool hasAnyEnergyTimestampListener { get { return HasComponent(UserStateComponentsLookup.AnyEnergyTimestampListener); } }

    /// <summary>
    /// Stores the list reference; Entitas throws if the component is already attached.
    /// </summary>
    public void AddAnyEnergyTimestampListener(System.Collections.Generic.List<IAnyEnergyTimestampListener> newValue) {
        var index = UserStateComponentsLookup.AnyEnergyTimestampListener;
        var component = (AnyEnergyTimestampListenerComponent)CreateComponent(index, typeof(AnyEnergyTimestampListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces regardless of the current state.
    /// </summary>
    public void ReplaceAnyEnergyTimestampListener(System.Collections.Generic.List<IAnyEnergyTimestampListener> newValue) {
        var index = UserStateComponentsLookup.AnyEnergyTimestampListener;
        var component = (AnyEnergyTimestampListenerComponent)CreateComponent(index, typeof(AnyEnergyTimestampListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyEnergyTimestampListener() {
        RemoveComponent(UserStateComponentsLookup.AnyEnergyTimestampListener);
    }

    /// <summary>
    /// Reuses the existing list so that earlier registrations are kept, then rewraps it through
    /// Replace.
    /// </summary>
    public void AddAnyEnergyTimestampListener(IAnyEnergyTimestampListener value) {
        var list = hasAnyEnergyTimestampListener ? anyEnergyTimestampListener.value : new System.Collections.Generic.List<IAnyEnergyTimestampListener>();
        list.Add(value);
        ReplaceAnyEnergyTimestampListener(list);
    }

    /// <summary>
    /// Reading the list throws if no component is attached. An empty list leads to removal only
    /// while removeComponentWhenEmpty stays true.
    /// </summary>
    public void RemoveAnyEnergyTimestampListener(IAnyEnergyTimestampListener value, bool removeComponentWhenEmpty = true) {
        var list = anyEnergyTimestampListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyEnergyTimestampListener();
        } else {
            ReplaceAnyEnergyTimestampListener(list);
        }
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Coin-obtain observer list accessor; it is only valid while hasAnyObtainCoinListener is true.
    /// </summary>
    public AnyObtainCoinListenerComponent anyObtainCoinListener { get { return (AnyObtainCoinListenerComponent)GetComponent(UserStateComponentsLookup.AnyObtainCoinListener); } }
    public bool hasAnyObtainCoinListener { get { return HasComponent(UserStateComponentsLookup.AnyObtainCoinListener); } }

    /// <summary>
    /// Attaches the caller's list object directly; this is an error when the component already
    /// exists.
    /// </summary>
    public void AddAnyObtainCoinListener(System.Collections.Generic.List<IAnyObtainCoinListener> newValue) {
        var index = UserStateComponentsLookup.AnyObtainCoinListener;
        var component = (AnyObtainCoinListenerComponent)CreateComponent(index, typeof(AnyObtainCoinListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the component when missing, or swaps it otherwise.
    /// </summary>
    public void ReplaceAnyObtainCoinListener(System.Collections.Generic.List<IAnyObtainCoinListener> newValue) {
        var index = UserStateComponentsLookup.AnyObtainCoinListener;
        var component = (AnyObtainCoinListenerComponent)CreateComponent(index, typeof(AnyObtainCoinListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyObtainCoinListener() {
        RemoveComponent(UserStateComponentsLookup.AnyObtainCoinListener);
    }

    /// <summary>
    /// First call creates the list and later calls extend the same list. Every call ends in Replace
    /// so that a change is signalled.
    /// </summary>
    public void AddAnyObtainCoinListener(IAnyObtainCoinListener value) {
        var list = hasAnyObtainCoinListener ? anyObtainCoinListener.value : new System.Collections.Generic.List<IAnyObtainCoinListener>();
        list.Add(value);
        ReplaceAnyObtainCoinListener(list);
    }

    /// <summary>
    /// Needs the component. Removing the only entry detaches it by default; any other outcome,
    /// including no match, rewraps the list.
    /// </summary>
    public void RemoveAnyObtainCoinListener(IAnyObtainCoinListener value, bool removeComponentWhenEmpty = true) {
        var list = anyObtainCoinListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyObtainCoinListener();
        } else {
            ReplaceAnyObtainCoinListener(list);
        }
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Play-count observer list accessor; it throws on absence.
    /// </summary>
    public AnyTotalPlayTimesListenerComponent anyTotalPlayTimesListener { get { return (AnyTotalPlayTimesListenerComponent)GetComponent(UserStateComponentsLookup.AnyTotalPlayTimesListener); } }
    public bool hasAnyTotalPlayTimesListener { get { return HasComponent(UserStateComponentsLookup.AnyTotalPlayTimesListener); } }

    /// <summary>
    /// The given list is stored by reference; this fails if the component is present.
    /// </summary>
    public void AddAnyTotalPlayTimesListener(System.Collections.Generic.List<IAnyTotalPlayTimesListener> newValue) {
        var index = UserStateComponentsLookup.AnyTotalPlayTimesListener;
        var component = (AnyTotalPlayTimesListenerComponent)CreateComponent(index, typeof(AnyTotalPlayTimesListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not the component is attached.
    /// </summary>
    public void ReplaceAnyTotalPlayTimesListener(System.Collections.Generic.List<IAnyTotalPlayTimesListener> newValue) {
        var index = UserStateComponentsLookup.AnyTotalPlayTimesListener;
        var component = (AnyTotalPlayTimesListenerComponent)CreateComponent(index, typeof(AnyTotalPlayTimesListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyTotalPlayTimesListener() {
        RemoveComponent(UserStateComponentsLookup.AnyTotalPlayTimesListener);
    }

    /// <summary>
    /// Appends without a duplicate check, then replaces to publish the change.
    /// </summary>
    public void AddAnyTotalPlayTimesListener(IAnyTotalPlayTimesListener value) {
        var list = hasAnyTotalPlayTimesListener ? anyTotalPlayTimesListener.value : new System.Collections.Generic.List<IAnyTotalPlayTimesListener>();
        list.Add(value);
        ReplaceAnyTotalPlayTimesListener(list);
    }

    /// <summary>
    /// The component must exist. A count of 0 after removal detaches it unless the flag is false.
    /// </summary>
    public void RemoveAnyTotalPlayTimesListener(IAnyTotalPlayTimesListener value, bool removeComponentWhenEmpty = true) {
        var list = anyTotalPlayTimesListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyTotalPlayTimesListener();
        } else {
            ReplaceAnyTotalPlayTimesListener(list);
        }
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Star-total observer list accessor; check hasAnyTotalStarsListener first.
    /// </summary>
    public AnyTotalStarsListenerComponent anyTotalStarsListener { get { return (AnyTotalStarsListenerComponent)GetComponent(UserStateComponentsLookup.AnyTotalStarsListener); } }
    public bool hasAnyTotalStarsListener { get { return HasComponent(UserStateComponentsLookup.AnyTotalStarsListener); } }

    /// <summary>
    /// Stores the caller's list; it throws if the component already exists.
    /// </summary>
    public void AddAnyTotalStarsListener(System.Collections.Generic.List<IAnyTotalStarsListener> newValue) {
        var index = UserStateComponentsLookup.AnyTotalStarsListener;
        var component = (AnyTotalStarsListenerComponent)CreateComponent(index, typeof(AnyTotalStarsListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Attaches when missing, or swaps otherwise.
    /// </summary>
    public void ReplaceAnyTotalStarsListener(System.Collections.Generic.List<IAnyTotalStarsListener> newValue) {
        var index = UserStateComponentsLookup.AnyTotalStarsListener;
        var component = (AnyTotalStarsListenerComponent)CreateComponent(index, typeof(AnyTotalStarsListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyTotalStarsListener() {
        RemoveComponent(UserStateComponentsLookup.AnyTotalStarsListener);
    }

    /// <summary>
    /// Grows the existing list or a new one, then rewraps it through Replace.
    /// </summary>
    public void AddAnyTotalStarsListener(IAnyTotalStarsListener value) {
        var list = hasAnyTotalStarsListener ? anyTotalStarsListener.value : new System.Collections.Generic.List<IAnyTotalStarsListener>();
        list.Add(value);
        ReplaceAnyTotalStarsListener(list);
    }

    /// <summary>
    /// Throws without an attached list. Example: [a, b] minus a leaves [b], which is replaced and
    /// kept.
    /// </summary>
    public void RemoveAnyTotalStarsListener(IAnyTotalStarsListener value, bool removeComponentWhenEmpty = true) {
        var list = anyTotalStarsListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyTotalStarsListener();
        } else {
            ReplaceAnyTotalStarsListener(list);
        }
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Integer counter component, read through battleCounter.value once hasBattleCounter is true.
    /// Writing value directly changes the number without calling ReplaceComponent, so no
    /// replacement event would be raised.
    /// </summary>
    public BattleCounterComponent battleCounter { get { return (BattleCounterComponent)GetComponent(UserStateComponentsLookup.BattleCounter); } }
    public bool hasBattleCounter { get { return HasComponent(UserStateComponentsLookup.BattleCounter); } }

    /// <summary>
    /// Entitas throws if a counter is already attached; to change an existing one, use
    /// ReplaceBattleCounter, for example with battleCounter.value + 1.
    /// </summary>
    public void AddBattleCounter(int newValue) {
        var index = UserStateComponentsLookup.BattleCounter;
        var component = (BattleCounterComponent)CreateComponent(index, typeof(BattleCounterComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the counter if it is missing, or swaps in a new instance holding newValue.
    /// </summary>
    public void ReplaceBattleCounter(int newValue) {
        var index = UserStateComponentsLookup.BattleCounter;
        var component = (BattleCounterComponent)CreateComponent(index, typeof(BattleCounterComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws when no counter is attached.
    /// </summary>
    public void RemoveBattleCounter() {
        RemoveComponent(UserStateComponentsLookup.BattleCounter);
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Holds an int for the coin ad count, while the energy counterpart below is a long. Any code
    /// moving values between the two must account for the different widths.
    /// </summary>
    public CoinAdTimesComponent coinAdTimes { get { return (CoinAdTimesComponent)GetComponent(UserStateComponentsLookup.CoinAdTimes); } }
    public bool hasCoinAdTimes { get { return HasComponent(UserStateComponentsLookup.CoinAdTimes); } }

    /// <summary>
    /// This is an error if the component exists; prefer ReplaceCoinAdTimes when unsure.
    /// </summary>
    public void AddCoinAdTimes(int newValue) {
        var index = UserStateComponentsLookup.CoinAdTimes;
        var component = (CoinAdTimesComponent)CreateComponent(index, typeof(CoinAdTimesComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets the count whether or not the component was present before.
    /// </summary>
    public void ReplaceCoinAdTimes(int newValue) {
        var index = UserStateComponentsLookup.CoinAdTimes;
        var component = (CoinAdTimesComponent)CreateComponent(index, typeof(CoinAdTimesComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveCoinAdTimes() {
        RemoveComponent(UserStateComponentsLookup.CoinAdTimes);
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Stores a long value. Entitas throws on read when hasCoinAdWatchTime is false.
    /// </summary>
    public CoinAdWatchTimeComponent coinAdWatchTime { get { return (CoinAdWatchTimeComponent)GetComponent(UserStateComponentsLookup.CoinAdWatchTime); } }
    public bool hasCoinAdWatchTime { get { return HasComponent(UserStateComponentsLookup.CoinAdWatchTime); } }

    /// <summary>
    /// Fails if already attached; the long parameter keeps the full width of the stored field.
    /// </summary>
    public void AddCoinAdWatchTime(long newValue) {
        var index = UserStateComponentsLookup.CoinAdWatchTime;
        var component = (CoinAdWatchTimeComponent)CreateComponent(index, typeof(CoinAdWatchTimeComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps the stored long.
    /// </summary>
    public void ReplaceCoinAdWatchTime(long newValue) {
        var index = UserStateComponentsLookup.CoinAdWatchTime;
        var component = (CoinAdWatchTimeComponent)CreateComponent(index, typeof(CoinAdWatchTimeComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveCoinAdWatchTime() {
        RemoveComponent(UserStateComponentsLookup.CoinAdWatchTime);
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// The coin amount is an int, read as coin.value. Check hasCoin before reading, since a missing
    /// component throws.
    /// </summary>
    public CoinComponent coin { get { return (CoinComponent)GetComponent(UserStateComponentsLookup.Coin); } }
    public bool hasCoin { get { return HasComponent(UserStateComponentsLookup.Coin); } }

    /// <summary>
    /// Only valid when the entity has no coin component yet.
    /// </summary>
    public void AddCoin(int newValue) {
        var index = UserStateComponentsLookup.Coin;
        var component = (CoinComponent)CreateComponent(index, typeof(CoinComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets the coin amount in either state; each change goes through ReplaceComponent, which
    /// raises the replacement event.
    /// </summary>
    public void ReplaceCoin(int newValue) {
        var index = UserStateComponentsLookup.Coin;
        var component = (CoinComponent)CreateComponent(index, typeof(CoinComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if there is no coin component.
    /// </summary>
    public void RemoveCoin() {
        RemoveComponent(UserStateComponentsLookup.Coin);
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// One instance is shared through this static field by every UserStateEntity that finds the
    /// pool empty. Sharing is possible because the setter below never writes any field on the
    /// component.
    /// </summary>
    static readonly DestroyedComponent destroyedComponent = new DestroyedComponent();

    /// <summary>
    /// Flag property: true means a Destroyed component is attached. Reading it is just a presence
    /// test and never throws.
    /// </summary>
    public bool isDestroyed {
        get { return HasComponent(UserStateComponentsLookup.Destroyed); }
        set {
            // Returns early when the flag already matches, so setting true twice or false on a
            // clear flag never reaches AddComponent or RemoveComponent, both of which would throw.
            if (value != isDestroyed) {
                var index = UserStateComponentsLookup.Destroyed;
                if (value) {
                    // Takes a pooled instance when one exists and falls back to the shared static
                    // instance otherwise, so setting the flag creates no new objects.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : destroyedComponent;

                    // Attaching the marker raises the Entitas add event for this index.
                    AddComponent(index, component);
                } else {
                    // Safe here only because the earlier comparison guarantees that the component
                    // is present.
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Note that this component's field is Value with a capital V, unlike most other components
    /// here that use value.
    /// </summary>
    public DoNotSaveComponent doNotSave { get { return (DoNotSaveComponent)GetComponent(UserStateComponentsLookup.DoNotSave); } }
    public bool hasDoNotSave { get { return HasComponent(UserStateComponentsLookup.DoNotSave); } }

    /// <summary>
    /// Throws if the component already exists. The stored bool can be false while the component is
    /// still attached, so hasDoNotSave and doNotSave.Value answer different questions.
    /// </summary>
    public void AddDoNotSave(bool newValue) {
        var index = UserStateComponentsLookup.DoNotSave;
        var component = (DoNotSaveComponent)CreateComponent(index, typeof(DoNotSaveComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps; use this to flip the stored bool on an entity that already has the component.
    /// </summary>
    public void ReplaceDoNotSave(bool newValue) {
        var index = UserStateComponentsLookup.DoNotSave;
        var component = (DoNotSaveComponent)CreateComponent(index, typeof(DoNotSaveComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws when absent; removing the component is separate from storing false in it.
    /// </summary>
    public void RemoveDoNotSave() {
        RemoveComponent(UserStateComponentsLookup.DoNotSave);
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// A shared fallback instance, used the same way as the Destroyed marker.
    /// </summary>
    static readonly DoWatchCoinAdComponent doWatchCoinAdComponent = new DoWatchCoinAdComponent();

    /// <summary>
    /// True while the marker is attached. Setting it to the value it already has does nothing.
    /// </summary>
    public bool isDoWatchCoinAd {
        get { return HasComponent(UserStateComponentsLookup.DoWatchCoinAd); }
        set {
            // The equality guard keeps AddComponent from seeing a duplicate and RemoveComponent
            // from seeing an absence.
            if (value != isDoWatchCoinAd) {
                var index = UserStateComponentsLookup.DoWatchCoinAd;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Pool first, then the static instance; the marker carries no data, so either
                    // one works.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : doWatchCoinAdComponent;

                    AddComponent(index, component);
                } else {
                    // Reached only when the marker is present, so RemoveComponent cannot fail
                    // here.
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Shared marker instance for the energy ad flag, used when this index's pool is empty.
    /// </summary>
    static readonly DoWatchEnergyAdComponent doWatchEnergyAdComponent = new DoWatchEnergyAdComponent();

    /// <summary>
    /// Presence-based flag; repeated assignments of the same value are ignored.
    /// </summary>
    public bool isDoWatchEnergyAd {
        get { return HasComponent(UserStateComponentsLookup.DoWatchEnergyAd); }
        set {
            // Without this guard, a second true would make AddComponent throw.
            if (value != isDoWatchEnergyAd) {
                var index = UserStateComponentsLookup.DoWatchEnergyAd;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Reuses a pooled marker when available, so toggling the flag does not
                    // allocate.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : doWatchEnergyAdComponent;

                    AddComponent(index, component);
                } else {
                    // Detaches the marker and raises the Entitas remove event.
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Stored as a long, unlike the int used for the coin ad count.
    /// </summary>
    public EnergyAdTimesComponent energyAdTimes { get { return (EnergyAdTimesComponent)GetComponent(UserStateComponentsLookup.EnergyAdTimes); } }
    public bool hasEnergyAdTimes { get { return HasComponent(UserStateComponentsLookup.EnergyAdTimes); } }

    /// <summary>
    /// Fails if already attached; use Replace for updates.
    /// </summary>
    public void AddEnergyAdTimes(long newValue) {
        var index = UserStateComponentsLookup.EnergyAdTimes;
        var component = (EnergyAdTimesComponent)CreateComponent(index, typeof(EnergyAdTimesComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets the long count in either state.
    /// </summary>
    public void ReplaceEnergyAdTimes(long newValue) {
        var index = UserStateComponentsLookup.EnergyAdTimes;
        var component = (EnergyAdTimesComponent)CreateComponent(index, typeof(EnergyAdTimesComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveEnergyAdTimes() {
        RemoveComponent(UserStateComponentsLookup.EnergyAdTimes);
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Long-valued component; check the has property before reading.
    /// </summary>
    public EnergyAdWatchTimeComponent energyAdWatchTime { get { return (EnergyAdWatchTimeComponent)GetComponent(UserStateComponentsLookup.EnergyAdWatchTime); } }
    public bool hasEnergyAdWatchTime { get { return HasComponent(UserStateComponentsLookup.EnergyAdWatchTime); } }

    /// <summary>
    /// Only valid on an entity without this component.
    /// </summary>
    public void AddEnergyAdWatchTime(long newValue) {
        var index = UserStateComponentsLookup.EnergyAdWatchTime;
        var component = (EnergyAdWatchTimeComponent)CreateComponent(index, typeof(EnergyAdWatchTimeComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps in the new long.
    /// </summary>
    public void ReplaceEnergyAdWatchTime(long newValue) {
        var index = UserStateComponentsLookup.EnergyAdWatchTime;
        var component = (EnergyAdWatchTimeComponent)CreateComponent(index, typeof(EnergyAdWatchTimeComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveEnergyAdWatchTime() {
        RemoveComponent(UserStateComponentsLookup.EnergyAdWatchTime);
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Int energy amount; reading it throws when hasEnergy is false.
    /// </summary>
    public EnergyComponent energy { get { return (EnergyComponent)GetComponent(UserStateComponentsLookup.Energy); } }
    public bool hasEnergy { get { return HasComponent(UserStateComponentsLookup.Energy); } }

    /// <summary>
    /// Throws if an energy component exists.
    /// </summary>
    public void AddEnergy(int newValue) {
        var index = UserStateComponentsLookup.Energy;
        var component = (EnergyComponent)CreateComponent(index, typeof(EnergyComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Attaches or replaces, and each call raises an Entitas event for this index.
    /// </summary>
    public void ReplaceEnergy(int newValue) {
        var index = UserStateComponentsLookup.Energy;
        var component = (EnergyComponent)CreateComponent(index, typeof(EnergyComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveEnergy() {
        RemoveComponent(UserStateComponentsLookup.Energy);
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Long-valued component read through energyTimestamp.value.
    /// </summary>
    public EnergyTimestampComponent energyTimestamp { get { return (EnergyTimestampComponent)GetComponent(UserStateComponentsLookup.EnergyTimestamp); } }
    public bool hasEnergyTimestamp { get { return HasComponent(UserStateComponentsLookup.EnergyTimestamp); } }

    /// <summary>
    /// Fails when already present.
    /// </summary>
    public void AddEnergyTimestamp(long newValue) {
        var index = UserStateComponentsLookup.EnergyTimestamp;
        var component = (EnergyTimestampComponent)CreateComponent(index, typeof(EnergyTimestampComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the component if it is missing, or swaps it otherwise.
    /// </summary>
    public void ReplaceEnergyTimestamp(long newValue) {
        var index = UserStateComponentsLookup.EnergyTimestamp;
        var component = (EnergyTimestampComponent)CreateComponent(index, typeof(EnergyTimestampComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveEnergyTimestamp() {
        RemoveComponent(UserStateComponentsLookup.EnergyTimestamp);
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Int-valued component; read it only after hasKeyTypesPlayed.
    /// </summary>
    public KeyTypesPlayedComponent keyTypesPlayed { get { return (KeyTypesPlayedComponent)GetComponent(UserStateComponentsLookup.KeyTypesPlayed); } }
    public bool hasKeyTypesPlayed { get { return HasComponent(UserStateComponentsLookup.KeyTypesPlayed); } }

    /// <summary>
    /// Throws if the component already exists.
    /// </summary>
    public void AddKeyTypesPlayed(int newValue) {
        var index = UserStateComponentsLookup.KeyTypesPlayed;
        var component = (KeyTypesPlayedComponent)CreateComponent(index, typeof(KeyTypesPlayedComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets the int in either state.
    /// </summary>
    public void ReplaceKeyTypesPlayed(int newValue) {
        var index = UserStateComponentsLookup.KeyTypesPlayed;
        var component = (KeyTypesPlayedComponent)CreateComponent(index, typeof(KeyTypesPlayedComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveKeyTypesPlayed() {
        RemoveComponent(UserStateComponentsLookup.KeyTypesPlayed);
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Long-valued component read through loginRewardTime.value.
    /// </summary>
    public LoginRewardTimeComponent loginRewardTime { get { return (LoginRewardTimeComponent)GetComponent(UserStateComponentsLookup.LoginRewardTime); } }
    public bool hasLoginRewardTime { get { return HasComponent(UserStateComponentsLookup.LoginRewardTime); } }

    /// <summary>
    /// Only valid while the component is absent.
    /// </summary>
    public void AddLoginRewardTime(long newValue) {
        var index = UserStateComponentsLookup.LoginRewardTime;
        var component = (LoginRewardTimeComponent)CreateComponent(index, typeof(LoginRewardTimeComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps in the new long.
    /// </summary>
    public void ReplaceLoginRewardTime(long newValue) {
        var index = UserStateComponentsLookup.LoginRewardTime;
        var component = (LoginRewardTimeComponent)CreateComponent(index, typeof(LoginRewardTimeComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveLoginRewardTime() {
        RemoveComponent(UserStateComponentsLookup.LoginRewardTime);
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Bool-valued component; having it attached and its value being true are separate states.
    /// </summary>
    public LuckyBoxComponent luckyBox { get { return (LuckyBoxComponent)GetComponent(UserStateComponentsLookup.LuckyBox); } }
    public bool hasLuckyBox { get { return HasComponent(UserStateComponentsLookup.LuckyBox); } }

    /// <summary>
    /// Throws if already attached, even when storing false.
    /// </summary>
    public void AddLuckyBox(bool newValue) {
        var index = UserStateComponentsLookup.LuckyBox;
        var component = (LuckyBoxComponent)CreateComponent(index, typeof(LuckyBoxComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Updates the stored bool, or attaches the component if it is missing.
    /// </summary>
    public void ReplaceLuckyBox(bool newValue) {
        var index = UserStateComponentsLookup.LuckyBox;
        var component = (LuckyBoxComponent)CreateComponent(index, typeof(LuckyBoxComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveLuckyBox() {
        RemoveComponent(UserStateComponentsLookup.LuckyBox);
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Int-valued component; the getter throws on absence.
    /// </summary>
    public Mp3DelayComponent mp3Delay { get { return (Mp3DelayComponent)GetComponent(UserStateComponentsLookup.Mp3Delay); } }
    public bool hasMp3Delay { get { return HasComponent(UserStateComponentsLookup.Mp3Delay); } }

    /// <summary>
    /// Fails if already present.
    /// </summary>
    public void AddMp3Delay(int newValue) {
        var index = UserStateComponentsLookup.Mp3Delay;
        var component = (Mp3DelayComponent)CreateComponent(index, typeof(Mp3DelayComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets the int whether or not the component exists.
    /// </summary>
    public void ReplaceMp3Delay(int newValue) {
        var index = UserStateComponentsLookup.Mp3Delay;
        var component = (Mp3DelayComponent)CreateComponent(index, typeof(Mp3DelayComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveMp3Delay() {
        RemoveComponent(UserStateComponentsLookup.Mp3Delay);
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Holds two coin counts and a CoinChangeWay together, so one add or replace carries the before
    /// value, the after value and the way in a single event.
    /// </summary>
    public ObtainCoinComponent obtainCoin { get { return (ObtainCoinComponent)GetComponent(UserStateComponentsLookup.ObtainCoin); } }
    public bool hasObtainCoin { get { return HasComponent(UserStateComponentsLookup.ObtainCoin); } }

    /// <summary>
    /// All three fields are assigned before attachment, because a pooled instance may still hold
    /// the values from a previous use. Throws if the component already exists.
    /// </summary>
    public void AddObtainCoin(int newOriCoinCount, int newNowCoinCount, CoinChangeWay newUseCoinWay) {
        var index = UserStateComponentsLookup.ObtainCoin;
        var component = (ObtainCoinComponent)CreateComponent(index, typeof(ObtainCoinComponent));
        component.oriCoinCount = newOriCoinCount;
        component.nowCoinCount = newNowCoinCount;
        component.useCoinWay = newUseCoinWay;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps in a fresh set of all three fields; the previous values are not merged, so pass every
    /// argument each time.
    /// </summary>
    public void ReplaceObtainCoin(int newOriCoinCount, int newNowCoinCount, CoinChangeWay newUseCoinWay) {
        var index = UserStateComponentsLookup.ObtainCoin;
        var component = (ObtainCoinComponent)CreateComponent(index, typeof(ObtainCoinComponent));
        component.oriCoinCount = newOriCoinCount;
        component.nowCoinCount = newNowCoinCount;
        component.useCoinWay = newUseCoinWay;
        ReplaceComponent(index, component);
    }

    public void RemoveObtainCoin() {
        RemoveComponent(UserStateComponentsLookup.ObtainCoin);
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Pairs two energy counts in one component, read as obtainEnergy.oriEnergyCount and
    /// obtainEnergy.nowEnergyCount.
    /// </summary>
    public ObtainEnergyComponent obtainEnergy { get { return (ObtainEnergyComponent)GetComponent(UserStateComponentsLookup.ObtainEnergy); } }
    public bool hasObtainEnergy { get { return HasComponent(UserStateComponentsLookup.ObtainEnergy); } }

    /// <summary>
    /// Sets both counts, then attaches; this is an error if the component is present.
    /// </summary>
    public void AddObtainEnergy(int newOriEnergyCount, int newNowEnergyCount) {
        var index = UserStateComponentsLookup.ObtainEnergy;
        var component = (ObtainEnergyComponent)CreateComponent(index, typeof(ObtainEnergyComponent));
        component.oriEnergyCount = newOriEnergyCount;
        component.nowEnergyCount = newNowEnergyCount;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces both counts at once; there is no way to update only one of them through this
    /// method.
    /// </summary>
    public void ReplaceObtainEnergy(int newOriEnergyCount, int newNowEnergyCount) {
        var index = UserStateComponentsLookup.ObtainEnergy;
        var component = (ObtainEnergyComponent)CreateComponent(index, typeof(ObtainEnergyComponent));
        component.oriEnergyCount = newOriEnergyCount;
        component.nowEnergyCount = newNowEnergyCount;
        ReplaceComponent(index, component);
    }

    public void RemoveObtainEnergy() {
        RemoveComponent(UserStateComponentsLookup.ObtainEnergy);
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Two star counts kept together in one component.
    /// </summary>
    public ObtainStarsComponent obtainStars { get { return (ObtainStarsComponent)GetComponent(UserStateComponentsLookup.ObtainStars); } }
    public bool hasObtainStars { get { return HasComponent(UserStateComponentsLookup.ObtainStars); } }

    /// <summary>
    /// Both fields are written before AddComponent, which throws on a duplicate.
    /// </summary>
    public void AddObtainStars(int newOriStarsCount, int newNowStarsCount) {
        var index = UserStateComponentsLookup.ObtainStars;
        var component = (ObtainStarsComponent)CreateComponent(index, typeof(ObtainStarsComponent));
        component.oriStarsCount = newOriStarsCount;
        component.nowStarsCount = newNowStarsCount;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps, always writing both counts.
    /// </summary>
    public void ReplaceObtainStars(int newOriStarsCount, int newNowStarsCount) {
        var index = UserStateComponentsLookup.ObtainStars;
        var component = (ObtainStarsComponent)CreateComponent(index, typeof(ObtainStarsComponent));
        component.oriStarsCount = newOriStarsCount;
        component.nowStarsCount = newNowStarsCount;
        ReplaceComponent(index, component);
    }

    public void RemoveObtainStars() {
        RemoveComponent(UserStateComponentsLookup.ObtainStars);
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Long-valued component read through regTime.value.
    /// </summary>
    public RegTimeComponent regTime { get { return (RegTimeComponent)GetComponent(UserStateComponentsLookup.RegTime); } }
    public bool hasRegTime { get { return HasComponent(UserStateComponentsLookup.RegTime); } }

    /// <summary>
    /// Throws if the component already exists.
    /// </summary>
    public void AddRegTime(long newValue) {
        var index = UserStateComponentsLookup.RegTime;
        var component = (RegTimeComponent)CreateComponent(index, typeof(RegTimeComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Attaches or replaces the long.
    /// </summary>
    public void ReplaceRegTime(long newValue) {
        var index = UserStateComponentsLookup.RegTime;
        var component = (RegTimeComponent)CreateComponent(index, typeof(RegTimeComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRegTime() {
        RemoveComponent(UserStateComponentsLookup.RegTime);
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Int-valued component; guard reads with hasTotalPlayTimes.
    /// </summary>
    public TotalPlayTimesComponent totalPlayTimes { get { return (TotalPlayTimesComponent)GetComponent(UserStateComponentsLookup.TotalPlayTimes); } }
    public bool hasTotalPlayTimes { get { return HasComponent(UserStateComponentsLookup.TotalPlayTimes); } }

    /// <summary>
    /// Only valid while the component is absent.
    /// </summary>
    public void AddTotalPlayTimes(int newValue) {
        var index = UserStateComponentsLookup.TotalPlayTimes;
        var component = (TotalPlayTimesComponent)CreateComponent(index, typeof(TotalPlayTimesComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Sets the int in either state and raises the matching Entitas event.
    /// </summary>
    public void ReplaceTotalPlayTimes(int newValue) {
        var index = UserStateComponentsLookup.TotalPlayTimes;
        var component = (TotalPlayTimesComponent)CreateComponent(index, typeof(TotalPlayTimesComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTotalPlayTimes() {
        RemoveComponent(UserStateComponentsLookup.TotalPlayTimes);
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Int-valued star total; reading it throws on absence.
    /// </summary>
    public TotalStarsComponent totalStars { get { return (TotalStarsComponent)GetComponent(UserStateComponentsLookup.TotalStars); } }
    public bool hasTotalStars { get { return HasComponent(UserStateComponentsLookup.TotalStars); } }

    /// <summary>
    /// Fails if already attached.
    /// </summary>
    public void AddTotalStars(int newValue) {
        var index = UserStateComponentsLookup.TotalStars;
        var component = (TotalStarsComponent)CreateComponent(index, typeof(TotalStarsComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps in the new total.
    /// </summary>
    public void ReplaceTotalStars(int newValue) {
        var index = UserStateComponentsLookup.TotalStars;
        var component = (TotalStarsComponent)CreateComponent(index, typeof(TotalStarsComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTotalStars() {
        RemoveComponent(UserStateComponentsLookup.TotalStars);
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Bool-valued component; its presence and its stored bool are independent.
    /// </summary>
    public TrialListenComponent trialListen { get { return (TrialListenComponent)GetComponent(UserStateComponentsLookup.TrialListen); } }
    public bool hasTrialListen { get { return HasComponent(UserStateComponentsLookup.TrialListen); } }

    /// <summary>
    /// Throws if the component exists, whatever bool is passed.
    /// </summary>
    public void AddTrialListen(bool newValue) {
        var index = UserStateComponentsLookup.TrialListen;
        var component = (TrialListenComponent)CreateComponent(index, typeof(TrialListenComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Updates the bool, or attaches the component if it is missing.
    /// </summary>
    public void ReplaceTrialListen(bool newValue) {
        var index = UserStateComponentsLookup.TrialListen;
        var component = (TrialListenComponent)CreateComponent(index, typeof(TrialListenComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTrialListen() {
        RemoveComponent(UserStateComponentsLookup.TrialListen);
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Observer list for this entity's own destroyed state. It uses the same list handling as the
    /// Any listeners above.
    /// </summary>
    public UserStateDestroyedListenerComponent userStateDestroyedListener { get { return (UserStateDestroyedListenerComponent)GetComponent(UserStateComponentsLookup.UserStateDestroyedListener); } }
    public bool hasUserStateDestroyedListener { get { return HasComponent(UserStateComponentsLookup.UserStateDestroyedListener); } }

    /// <summary>
    /// The caller's list is kept by reference; this fails when the component is already present.
    /// </summary>
    public void AddUserStateDestroyedListener(System.Collections.Generic.List<IUserStateDestroyedListener> newValue) {
        var index = UserStateComponentsLookup.UserStateDestroyedListener;
        var component = (UserStateDestroyedListenerComponent)CreateComponent(index, typeof(UserStateDestroyedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps the wrapper around the given list.
    /// </summary>
    public void ReplaceUserStateDestroyedListener(System.Collections.Generic.List<IUserStateDestroyedListener> newValue) {
        var index = UserStateComponentsLookup.UserStateDestroyedListener;
        var component = (UserStateDestroyedListenerComponent)CreateComponent(index, typeof(UserStateDestroyedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveUserStateDestroyedListener() {
        RemoveComponent(UserStateComponentsLookup.UserStateDestroyedListener);
    }

    /// <summary>
    /// Extends the current list or starts one, then replaces so that the registration raises an
    /// event.
    /// </summary>
    public void AddUserStateDestroyedListener(IUserStateDestroyedListener value) {
        var list = hasUserStateDestroyedListener ? userStateDestroyedListener.value : new System.Collections.Generic.List<IUserStateDestroyedListener>();
        list.Add(value);
        ReplaceUserStateDestroyedListener(list);
    }

    /// <summary>
    /// Requires the component. Removing the last listener detaches it by default, and otherwise the
    /// shortened or unchanged list is rewrapped.
    /// </summary>
    public void RemoveUserStateDestroyedListener(IUserStateDestroyedListener value, bool removeComponentWhenEmpty = true) {
        var list = userStateDestroyedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveUserStateDestroyedListener();
        } else {
            ReplaceUserStateDestroyedListener(list);
        }
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Long-valued component; check the has property before reading.
    /// </summary>
    public UserVipFreeEnergyTimeComponent userVipFreeEnergyTime { get { return (UserVipFreeEnergyTimeComponent)GetComponent(UserStateComponentsLookup.UserVipFreeEnergyTime); } }
    public bool hasUserVipFreeEnergyTime { get { return HasComponent(UserStateComponentsLookup.UserVipFreeEnergyTime); } }

    /// <summary>
    /// Throws if already present.
    /// </summary>
    public void AddUserVipFreeEnergyTime(long newValue) {
        var index = UserStateComponentsLookup.UserVipFreeEnergyTime;
        var component = (UserVipFreeEnergyTimeComponent)CreateComponent(index, typeof(UserVipFreeEnergyTimeComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the component if it is missing, or swaps it otherwise.
    /// </summary>
    public void ReplaceUserVipFreeEnergyTime(long newValue) {
        var index = UserStateComponentsLookup.UserVipFreeEnergyTime;
        var component = (UserVipFreeEnergyTimeComponent)CreateComponent(index, typeof(UserVipFreeEnergyTimeComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveUserVipFreeEnergyTime() {
        RemoveComponent(UserStateComponentsLookup.UserVipFreeEnergyTime);
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Bool-valued setting; whether it is attached is tested separately from its value.
    /// </summary>
    public VibrateSettingComponent vibrateSetting { get { return (VibrateSettingComponent)GetComponent(UserStateComponentsLookup.VibrateSetting); } }
    public bool hasVibrateSetting { get { return HasComponent(UserStateComponentsLookup.VibrateSetting); } }

    /// <summary>
    /// Fails on a duplicate add, even if the bool is the same.
    /// </summary>
    public void AddVibrateSetting(bool newValue) {
        var index = UserStateComponentsLookup.VibrateSetting;
        var component = (VibrateSettingComponent)CreateComponent(index, typeof(VibrateSettingComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Flips or sets the stored bool in either state.
    /// </summary>
    public void ReplaceVibrateSetting(bool newValue) {
        var index = UserStateComponentsLookup.VibrateSetting;
        var component = (VibrateSettingComponent)CreateComponent(index, typeof(VibrateSettingComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveVibrateSetting() {
        RemoveComponent(UserStateComponentsLookup.VibrateSetting);
    }
}

public sealed partial class UserStateEntity : Entitas.Entity {

    /// <summary>
    /// Int-valued component read through youtubeDelay.value.
    /// </summary>
    public YoutubeDelayComponent youtubeDelay { get { return (YoutubeDelayComponent)GetComponent(UserStateComponentsLookup.YoutubeDelay); } }
    public bool hasYoutubeDelay { get { return HasComponent(UserStateComponentsLookup.YoutubeDelay); } }

    /// <summary>
    /// Only valid when no component is attached yet.
    /// </summary>
    public void AddYoutubeDelay(int newValue) {
        var index = UserStateComponentsLookup.YoutubeDelay;
        var component = (YoutubeDelayComponent)CreateComponent(index, typeof(YoutubeDelayComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or replaces the int.
    /// </summary>
    public void ReplaceYoutubeDelay(int newValue) {
        var index = UserStateComponentsLookup.YoutubeDelay;
        var component = (YoutubeDelayComponent)CreateComponent(index, typeof(YoutubeDelayComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if the component is missing.
    /// </summary>
    public void RemoveYoutubeDelay() {
        RemoveComponent(UserStateComponentsLookup.YoutubeDelay);
    }
}

public sealed partial class UserStateEntity : IDestroyedEntity { }

public sealed partial class UserStateEntity : IDoNotSaveEntity { }
