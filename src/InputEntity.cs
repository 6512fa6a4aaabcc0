/*
 * Typed access to the Input context's components, one partial class per component, each reading
 * and writing through its InputComponentsLookup index. Add needs the slot empty, Replace fills or
 * swaps it, and Remove clears it. Listener components also get single-listener Add and Remove
 * overloads that edit the stored list in place and then Replace it, so the change is still
 * announced to groups and collectors. The two event systems and the cleanup system read these
 * members once the flags and listeners are set.
 */
using System.Collections.Generic;

public sealed partial class InputEntity : Entitas.Entity, IDestroyedEntity, ISongIdEntity {

    /// <summary>
    /// Data components have a getter, a has-check, Add, Replace and Remove; Destroyed is a flag set
    /// through a bool property.
    /// </summary>
    public AdClosedComponent adClosed { get { return (AdClosedComponent)GetComponent(InputComponentsLookup.AdClosed); } }
    public bool hasAdClosed { get { return HasComponent(InputComponentsLookup.AdClosed); } }

    public void AddAdClosed(string newAdPlaceId) {
        var index = InputComponentsLookup.AdClosed;
        // CreateComponent hands back a pooled instance for this index when one is free, else a new
        // one, so every field must be set before adding.
        var component = (AdClosedComponent)CreateComponent(index, typeof(AdClosedComponent));
        component.adPlaceId = newAdPlaceId;
        // Raises the entity's component-added event, which updates any group or collector watching
        // AdClosed.
        AddComponent(index, component);
    }

    public void ReplaceAdClosed(string newAdPlaceId) {
        var index = InputComponentsLookup.AdClosed;
        var component = (AdClosedComponent)CreateComponent(index, typeof(AdClosedComponent));
        component.adPlaceId = newAdPlaceId;
        // Announces a replacement even when the id is unchanged, because a new instance is stored.
        ReplaceComponent(index, component);
    }

    public void RemoveAdClosed() {
        RemoveComponent(InputComponentsLookup.AdClosed);
    }
}

public sealed partial class InputEntity {

    public AdClosedListenerComponent adClosedListener { get { return (AdClosedListenerComponent)GetComponent(InputComponentsLookup.AdClosedListener); } }
    public bool hasAdClosedListener { get { return HasComponent(InputComponentsLookup.AdClosedListener); } }

    /// <summary>
    /// Stores the passed list itself, so later edits through the single-listener overloads reach
    /// this component.
    /// </summary>
    public void AddAdClosedListener(List<IAdClosedListener> newValue) {
        var index = InputComponentsLookup.AdClosedListener;
        var component = (AdClosedListenerComponent)CreateComponent(index, typeof(AdClosedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Storing a different list drops the old one from the component, so listeners held only there
    /// are no longer reached.
    /// </summary>
    public void ReplaceAdClosedListener(List<IAdClosedListener> newValue) {
        var index = InputComponentsLookup.AdClosedListener;
        var component = (AdClosedListenerComponent)CreateComponent(index, typeof(AdClosedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAdClosedListener() {
        RemoveComponent(InputComponentsLookup.AdClosedListener);
    }

    /// <summary>
    /// The first subscriber creates the list; later ones append to the stored list and then Replace
    /// with that same list so the change is announced. E.g. with no component, adding A stores [A];
    /// adding B then gives [A, B].
    /// </summary>
    public void AddAdClosedListener(IAdClosedListener value) {
        var listeners = hasAdClosedListener
            ? adClosedListener.value
            : new List<IAdClosedListener>();
        listeners.Add(value);
        ReplaceAdClosedListener(listeners);
    }

    /// <summary>
    /// Requires the component to be present. Removing a listener not in the list leaves it
    /// unchanged but still replaces it; with the default flag, taking out the last one removes the
    /// component, so hasAdClosedListener turns false.
    /// </summary>
    public void RemoveAdClosedListener(IAdClosedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = adClosedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAdClosedListener();
        } else {
            ReplaceAdClosedListener(listeners);
        }
    }
}

public sealed partial class InputEntity {

    /// <summary>
    /// Same layout as AdClosed, on its own index 2.
    /// </summary>
    public AdRewardedComponent adRewarded { get { return (AdRewardedComponent)GetComponent(InputComponentsLookup.AdRewarded); } }
    public bool hasAdRewarded { get { return HasComponent(InputComponentsLookup.AdRewarded); } }

    public void AddAdRewarded(string newAdPlaceId) {
        var index = InputComponentsLookup.AdRewarded;
        var component = (AdRewardedComponent)CreateComponent(index, typeof(AdRewardedComponent));
        component.adPlaceId = newAdPlaceId;
        AddComponent(index, component);
    }

    public void ReplaceAdRewarded(string newAdPlaceId) {
        var index = InputComponentsLookup.AdRewarded;
        var component = (AdRewardedComponent)CreateComponent(index, typeof(AdRewardedComponent));
        component.adPlaceId = newAdPlaceId;
        ReplaceComponent(index, component);
    }

    public void RemoveAdRewarded() {
        RemoveComponent(InputComponentsLookup.AdRewarded);
    }
}

public sealed partial class InputEntity {

    public AdRewardedListenerComponent adRewardedListener { get { return (AdRewardedListenerComponent)GetComponent(InputComponentsLookup.AdRewardedListener); } }
    public bool hasAdRewardedListener { get { return HasComponent(InputComponentsLookup.AdRewardedListener); } }

    public void AddAdRewardedListener(List<IAdRewardedListener> newValue) {
        var index = InputComponentsLookup.AdRewardedListener;
        var component = (AdRewardedListenerComponent)CreateComponent(index, typeof(AdRewardedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAdRewardedListener(List<IAdRewardedListener> newValue) {
        var index = InputComponentsLookup.AdRewardedListener;
        var component = (AdRewardedListenerComponent)CreateComponent(index, typeof(AdRewardedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAdRewardedListener() {
        RemoveComponent(InputComponentsLookup.AdRewardedListener);
    }

    /// <summary>
    /// Same list editing as the AdClosed listener overloads: edit in place, then Replace.
    /// </summary>
    public void AddAdRewardedListener(IAdRewardedListener value) {
        var listeners = hasAdRewardedListener
            ? adRewardedListener.value
            : new List<IAdRewardedListener>();
        listeners.Add(value);
        ReplaceAdRewardedListener(listeners);
    }

    /// <summary>
    /// Mirrors the AdClosed removal, including removing the component once the list is empty.
    /// </summary>
    public void RemoveAdRewardedListener(IAdRewardedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = adRewardedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAdRewardedListener();
        } else {
            ReplaceAdRewardedListener(listeners);
        }
    }
}

public sealed partial class InputEntity {

    /// <summary>
    /// One shared instance stands in when the pool is empty; the flag has no fields, so every
    /// entity can share it.
    /// </summary>
    static readonly DestroyedComponent destroyedComponent = new DestroyedComponent();

    public bool isDestroyed {
        get { return HasComponent(InputComponentsLookup.Destroyed); }
        set {
            // Setting the current value does nothing, which keeps a second set from adding twice
            // and a clear from removing a missing component.
            if (value != isDestroyed) {
                var index = InputComponentsLookup.Destroyed;
                if (value) {
                    // Reuses an instance returned to this index's pool by an earlier removal.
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

public sealed partial class InputEntity {

    public InputDestroyedListenerComponent inputDestroyedListener { get { return (InputDestroyedListenerComponent)GetComponent(InputComponentsLookup.InputDestroyedListener); } }
    public bool hasInputDestroyedListener { get { return HasComponent(InputComponentsLookup.InputDestroyedListener); } }

    /// <summary>
    /// Adding or changing listeners here does not fire InputDestroyedEventSystem; only the
    /// Destroyed flag being added does.
    /// </summary>
    public void AddInputDestroyedListener(List<IInputDestroyedListener> newValue) {
        var index = InputComponentsLookup.InputDestroyedListener;
        var component = (InputDestroyedListenerComponent)CreateComponent(index, typeof(InputDestroyedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceInputDestroyedListener(List<IInputDestroyedListener> newValue) {
        var index = InputComponentsLookup.InputDestroyedListener;
        var component = (InputDestroyedListenerComponent)CreateComponent(index, typeof(InputDestroyedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveInputDestroyedListener() {
        RemoveComponent(InputComponentsLookup.InputDestroyedListener);
    }

    /// <summary>
    /// E.g. subscribing L to an entity holding [K] stores [K, L]; when isDestroyed is later set
    /// true, K and then L are called.
    /// </summary>
    public void AddInputDestroyedListener(IInputDestroyedListener value) {
        var listeners = hasInputDestroyedListener
            ? inputDestroyedListener.value
            : new List<IInputDestroyedListener>();
        listeners.Add(value);
        ReplaceInputDestroyedListener(listeners);
    }

    /// <summary>
    /// With removeComponentWhenEmpty false an empty list stays stored, so the entity still passes
    /// the event system's has-check but notifies nobody.
    /// </summary>
    public void RemoveInputDestroyedListener(IInputDestroyedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = inputDestroyedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveInputDestroyedListener();
        } else {
            ReplaceInputDestroyedListener(listeners);
        }
    }
}

public sealed partial class InputEntity {

    /// <summary>
    /// Null and empty ids are stored as given; nothing here checks the value.
    /// </summary>
    public SongIdComponent songId { get { return (SongIdComponent)GetComponent(InputComponentsLookup.SongId); } }
    public bool hasSongId { get { return HasComponent(InputComponentsLookup.SongId); } }

    public void AddSongId(string newValue) {
        var index = InputComponentsLookup.SongId;
        var component = (SongIdComponent)CreateComponent(index, typeof(SongIdComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceSongId(string newValue) {
        var index = InputComponentsLookup.SongId;
        var component = (SongIdComponent)CreateComponent(index, typeof(SongIdComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSongId() {
        RemoveComponent(InputComponentsLookup.SongId);
    }
}

public sealed partial class InputEntity {

    /// <summary>
    /// Per-entity Touch access; InputContext's touch helpers wrap these for the single touch
    /// entity.
    /// </summary>
    public TouchComponent touch { get { return (TouchComponent)GetComponent(InputComponentsLookup.Touch); } }
    public bool hasTouch { get { return HasComponent(InputComponentsLookup.Touch); } }

    /// <summary>
    /// Keeps the caller's list reference, so later changes to that list show through touch.value.
    /// </summary>
    public void AddTouch(List<TouchInfo> newValue) {
        var index = InputComponentsLookup.Touch;
        var component = (TouchComponent)CreateComponent(index, typeof(TouchComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTouch(List<TouchInfo> newValue) {
        var index = InputComponentsLookup.Touch;
        var component = (TouchComponent)CreateComponent(index, typeof(TouchComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Clears only the component, unlike InputContext.RemoveTouch, which destroys the entity.
    /// </summary>
    public void RemoveTouch() {
        RemoveComponent(InputComponentsLookup.Touch);
    }
}
