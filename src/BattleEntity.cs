/*
 * Gives a battle entity typed members for each of its Entitas components, each keyed by a fixed
 * index from BattleComponentsLookup. Data members build a component through CreateComponent, which
 * can return a pooled instance, write every passed value into it, then attach it with AddComponent
 * or ReplaceComponent. Listener components wrap a subscriber list: their single-subscriber Add and
 * Remove edit that list in place and hand it back through Replace, and Remove drops the component
 * once the list empties. Flag properties carry no fields and toggle a pooled or shared instance.
 * Typed getters call GetComponent, so check the matching has-property first.
 */
using System.Collections.Generic;
using UnityEngine;

public sealed partial class BattleEntity : Entitas.Entity, IAssetEntity, IDestroyedEntity, IPositionEntity, IViewEntity {

    /// <summary>
    /// Every data component below has a getter, a has-check, Add (throws if the component is
    /// already there), Replace (adds or swaps) and Remove (throws if it is absent). Flags are a
    /// bool property.
    /// </summary>
    public AnyBattleStateListenerComponent anyBattleStateListener { get { return (AnyBattleStateListenerComponent)GetComponent(BattleComponentsLookup.AnyBattleStateListener); } }
    /// <summary>
    /// True only while the component sits at its lookup index. Check it before reading
    /// anyBattleStateListener, because GetComponent throws on an entity that lacks the component.
    /// </summary>
    public bool hasAnyBattleStateListener { get { return HasComponent(BattleComponentsLookup.AnyBattleStateListener); } }

    /// <summary>
    /// Stores the caller's list object itself, not a copy, so later edits made through either
    /// reference are seen by both the caller and this component.
    /// </summary>
    public void AddAnyBattleStateListener(List<IAnyBattleStateListener> newValue) {
        var index = BattleComponentsLookup.AnyBattleStateListener;
        // CreateComponent may hand back an instance reused from the pool for this index that still
        // carries an old list; the next line overwrites it before the component is attached.
        var component = (AnyBattleStateListenerComponent)CreateComponent(index, typeof(AnyBattleStateListenerComponent));
        component.value = newValue;
        // Throws when a list is already attached. The single-subscriber overload further down goes
        // through Replace instead, so it works whether or not the component exists yet.
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds a fresh component instead of editing the attached one, so ReplaceComponent gets two
    /// distinct instances and raises the entity's replace event; with nothing attached it simply
    /// adds.
    /// </summary>
    public void ReplaceAnyBattleStateListener(List<IAnyBattleStateListener> newValue) {
        var index = BattleComponentsLookup.AnyBattleStateListener;
        var component = (AnyBattleStateListenerComponent)CreateComponent(index, typeof(AnyBattleStateListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops the whole subscriber list at once; use the single-subscriber overload below to take
    /// out one entry.
    /// </summary>
    public void RemoveAnyBattleStateListener() {
        RemoveComponent(BattleComponentsLookup.AnyBattleStateListener);
    }

    /// <summary>
    /// Appends one subscriber. Trace: with no component, a new list [A] is made and Replace
    /// attaches it; a second call with B finds that same list, makes it [A, B] and runs Replace
    /// again.
    /// </summary>
    public void AddAnyBattleStateListener(IAnyBattleStateListener value) {
        var listeners = hasAnyBattleStateListener
            ? anyBattleStateListener.value
            : new List<IAnyBattleStateListener>();
        // Nothing checks for duplicates, so adding A twice leaves [A, A], and A stays in the list
        // until it has been removed twice.
        listeners.Add(value);
        // Replace rather than Add, because on every call after the first the component is already
        // there and AddComponent would throw.
        ReplaceAnyBattleStateListener(listeners);
    }

    /// <summary>
    /// Expects the component to be present: the anyBattleStateListener getter throws otherwise, so
    /// guard with hasAnyBattleStateListener when unsure.
    /// </summary>
    public void RemoveAnyBattleStateListener(IAnyBattleStateListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyBattleStateListener.value;
        // List.Remove drops only the first matching entry and does nothing, without error, when
        // the subscriber is absent; the stored list is edited in place.
        listeners.Remove(value);
        // Trace with [A, B]: removing A leaves one entry, so Replace runs; removing B then leaves
        // zero and the component is removed, making hasAnyBattleStateListener false. Passing false
        // for the flag keeps an empty list attached.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyBattleStateListener();
        } else {
            // Runs even when Remove found nothing to take out, so the replace event still fires
            // for an unchanged list.
            ReplaceAnyBattleStateListener(listeners);
        }
    }
}

public sealed partial class BattleEntity {

    public AnyComboListenerComponent anyComboListener { get { return (AnyComboListenerComponent)GetComponent(BattleComponentsLookup.AnyComboListener); } }
    /// <summary>
    /// Reads the same lookup index as the getter and the Add, Replace and Remove methods in this
    /// block; all of them must agree on BattleComponentsLookup.AnyComboListener.
    /// </summary>
    public bool hasAnyComboListener { get { return HasComponent(BattleComponentsLookup.AnyComboListener); } }

    /// <summary>
    /// A null list is stored as given; the single-subscriber overload below would then find the
    /// component present and call Add on that null list, which throws.
    /// </summary>
    public void AddAnyComboListener(List<IAnyComboListener> newValue) {
        var index = BattleComponentsLookup.AnyComboListener;
        var component = (AnyComboListenerComponent)CreateComponent(index, typeof(AnyComboListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Passing the list that is already attached is allowed; the fresh component then points at
    /// that same list object.
    /// </summary>
    public void ReplaceAnyComboListener(List<IAnyComboListener> newValue) {
        var index = BattleComponentsLookup.AnyComboListener;
        var component = (AnyComboListenerComponent)CreateComponent(index, typeof(AnyComboListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyComboListener() {
        RemoveComponent(BattleComponentsLookup.AnyComboListener);
    }

    /// <summary>
    /// When the component is missing the list starts empty, so the first subscriber leaves a count
    /// of 1.
    /// </summary>
    public void AddAnyComboListener(IAnyComboListener value) {
        var listeners = hasAnyComboListener
            ? anyComboListener.value
            : new List<IAnyComboListener>();
        listeners.Add(value);
        ReplaceAnyComboListener(listeners);
    }

    /// <summary>
    /// The second parameter defaults to true, so a plain call removes the component as soon as the
    /// last subscriber leaves.
    /// </summary>
    public void RemoveAnyComboListener(IAnyComboListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyComboListener.value;
        listeners.Remove(value);
        // Both conditions must hold: with the flag false, or with entries still left, control goes
        // to Replace instead.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyComboListener();
        } else {
            ReplaceAnyComboListener(listeners);
        }
    }
}

public sealed partial class BattleEntity {

    public AnyMissListenerComponent anyMissListener { get { return (AnyMissListenerComponent)GetComponent(BattleComponentsLookup.AnyMissListener); } }
    /// <summary>
    /// Reports whether the component is attached, not whether its list has entries, since an empty
    /// list can stay attached when removeComponentWhenEmpty is false.
    /// </summary>
    public bool hasAnyMissListener { get { return HasComponent(BattleComponentsLookup.AnyMissListener); } }

    public void AddAnyMissListener(List<IAnyMissListener> newValue) {
        var index = BattleComponentsLookup.AnyMissListener;
        var component = (AnyMissListenerComponent)CreateComponent(index, typeof(AnyMissListenerComponent));
        component.value = newValue;
        // Attaching raises the entity's component-added event, so anything watching this index
        // sees the new list at once.
        AddComponent(index, component);
    }

    public void ReplaceAnyMissListener(List<IAnyMissListener> newValue) {
        var index = BattleComponentsLookup.AnyMissListener;
        var component = (AnyMissListenerComponent)CreateComponent(index, typeof(AnyMissListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyMissListener() {
        RemoveComponent(BattleComponentsLookup.AnyMissListener);
    }

    /// <summary>
    /// Because the stored list is edited in place, a caller already holding the list from
    /// anyMissListener.value sees the new subscriber too.
    /// </summary>
    public void AddAnyMissListener(IAnyMissListener value) {
        var listeners = hasAnyMissListener
            ? anyMissListener.value
            : new List<IAnyMissListener>();
        listeners.Add(value);
        ReplaceAnyMissListener(listeners);
    }

    public void RemoveAnyMissListener(IAnyMissListener value, bool removeComponentWhenEmpty = true) {
        // Reads through the typed getter; on an entity without the component this line throws
        // before any list is touched.
        var listeners = anyMissListener.value;
        listeners.Remove(value);
        // Trace with [A] and the default flag: after removing A the count is 0, so
        // RemoveAnyMissListener runs and the list goes with the component.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyMissListener();
        } else {
            ReplaceAnyMissListener(listeners);
        }
    }
}

public sealed partial class BattleEntity {

    public AnyPlayerLifeListenerComponent anyPlayerLifeListener { get { return (AnyPlayerLifeListenerComponent)GetComponent(BattleComponentsLookup.AnyPlayerLifeListener); } }
    public bool hasAnyPlayerLifeListener { get { return HasComponent(BattleComponentsLookup.AnyPlayerLifeListener); } }

    /// <summary>
    /// For attaching a whole list at once; the entity must not already hold this component.
    /// </summary>
    public void AddAnyPlayerLifeListener(List<IAnyPlayerLifeListener> newValue) {
        var index = BattleComponentsLookup.AnyPlayerLifeListener;
        var component = (AnyPlayerLifeListenerComponent)CreateComponent(index, typeof(AnyPlayerLifeListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps in a component that wraps newValue; Entitas returns the previous component instance to
    /// the pool for this index.
    /// </summary>
    public void ReplaceAnyPlayerLifeListener(List<IAnyPlayerLifeListener> newValue) {
        var index = BattleComponentsLookup.AnyPlayerLifeListener;
        var component = (AnyPlayerLifeListenerComponent)CreateComponent(index, typeof(AnyPlayerLifeListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyPlayerLifeListener() {
        RemoveComponent(BattleComponentsLookup.AnyPlayerLifeListener);
    }

    /// <summary>
    /// Adds one subscriber to the player-life list, creating the list and the component on first
    /// use.
    /// </summary>
    public void AddAnyPlayerLifeListener(IAnyPlayerLifeListener value) {
        var listeners = hasAnyPlayerLifeListener
            ? anyPlayerLifeListener.value
            : new List<IAnyPlayerLifeListener>();
        listeners.Add(value);
        ReplaceAnyPlayerLifeListener(listeners);
    }

    public void RemoveAnyPlayerLifeListener(IAnyPlayerLifeListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyPlayerLifeListener.value;
        // A subscriber added twice loses one copy per call: [A, A] becomes [A], count 1, so the
        // component stays attached.
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyPlayerLifeListener();
        } else {
            ReplaceAnyPlayerLifeListener(listeners);
        }
    }
}

public sealed partial class BattleEntity {

    /// <summary>
    /// The cast type and the lookup index must stay paired; a component of another type at this
    /// index would make the cast throw at run time.
    /// </summary>
    public AnyProgressListenerComponent anyProgressListener { get { return (AnyProgressListenerComponent)GetComponent(BattleComponentsLookup.AnyProgressListener); } }
    public bool hasAnyProgressListener { get { return HasComponent(BattleComponentsLookup.AnyProgressListener); } }

    public void AddAnyProgressListener(List<IAnyProgressListener> newValue) {
        var index = BattleComponentsLookup.AnyProgressListener;
        // The index picks which pool to draw from, and the type tells CreateComponent what to
        // build when that pool is empty.
        var component = (AnyProgressListenerComponent)CreateComponent(index, typeof(AnyProgressListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyProgressListener(List<IAnyProgressListener> newValue) {
        var index = BattleComponentsLookup.AnyProgressListener;
        var component = (AnyProgressListenerComponent)CreateComponent(index, typeof(AnyProgressListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyProgressListener() {
        RemoveComponent(BattleComponentsLookup.AnyProgressListener);
    }

    /// <summary>
    /// Same grow-and-replace path as the other listener lists: fetch or create, append, then
    /// Replace.
    /// </summary>
    public void AddAnyProgressListener(IAnyProgressListener value) {
        var listeners = hasAnyProgressListener
            ? anyProgressListener.value
            : new List<IAnyProgressListener>();
        listeners.Add(value);
        ReplaceAnyProgressListener(listeners);
    }

    public void RemoveAnyProgressListener(IAnyProgressListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyProgressListener.value;
        listeners.Remove(value);
        // With removeComponentWhenEmpty passed as false, an empty list stays attached and
        // hasAnyProgressListener remains true.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyProgressListener();
        } else {
            ReplaceAnyProgressListener(listeners);
        }
    }
}

public sealed partial class BattleEntity {

    public AnyScoreListenerComponent anyScoreListener { get { return (AnyScoreListenerComponent)GetComponent(BattleComponentsLookup.AnyScoreListener); } }
    /// <summary>
    /// Attached-or-not check for the score subscriber list; an empty list left attached still
    /// counts as present.
    /// </summary>
    public bool hasAnyScoreListener { get { return HasComponent(BattleComponentsLookup.AnyScoreListener); } }

    public void AddAnyScoreListener(List<IAnyScoreListener> newValue) {
        var index = BattleComponentsLookup.AnyScoreListener;
        var component = (AnyScoreListenerComponent)CreateComponent(index, typeof(AnyScoreListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyScoreListener(List<IAnyScoreListener> newValue) {
        var index = BattleComponentsLookup.AnyScoreListener;
        var component = (AnyScoreListenerComponent)CreateComponent(index, typeof(AnyScoreListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyScoreListener() {
        RemoveComponent(BattleComponentsLookup.AnyScoreListener);
    }

    /// <summary>
    /// The first call creates both list and component; later calls grow the stored list and re-run
    /// Replace so watchers of this index see a change.
    /// </summary>
    public void AddAnyScoreListener(IAnyScoreListener value) {
        var listeners = hasAnyScoreListener
            ? anyScoreListener.value
            : new List<IAnyScoreListener>();
        listeners.Add(value);
        ReplaceAnyScoreListener(listeners);
    }

    public void RemoveAnyScoreListener(IAnyScoreListener value, bool removeComponentWhenEmpty = true) {
        // Same precondition as the other Remove overloads: the component must be attached, or the
        // getter throws.
        var listeners = anyScoreListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyScoreListener();
        } else {
            ReplaceAnyScoreListener(listeners);
        }
    }
}

public sealed partial class BattleEntity {

    public AnyStarsListenerComponent anyStarsListener { get { return (AnyStarsListenerComponent)GetComponent(BattleComponentsLookup.AnyStarsListener); } }
    /// <summary>
    /// Check this before reading anyStarsListener; the getter has no fallback for a missing
    /// component.
    /// </summary>
    public bool hasAnyStarsListener { get { return HasComponent(BattleComponentsLookup.AnyStarsListener); } }

    public void AddAnyStarsListener(List<IAnyStarsListener> newValue) {
        var index = BattleComponentsLookup.AnyStarsListener;
        var component = (AnyStarsListenerComponent)CreateComponent(index, typeof(AnyStarsListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing with a different list object detaches the old list from this entity; subscribers
    /// that were only in the old list are no longer reachable here.
    /// </summary>
    public void ReplaceAnyStarsListener(List<IAnyStarsListener> newValue) {
        var index = BattleComponentsLookup.AnyStarsListener;
        var component = (AnyStarsListenerComponent)CreateComponent(index, typeof(AnyStarsListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyStarsListener() {
        RemoveComponent(BattleComponentsLookup.AnyStarsListener);
    }

    public void AddAnyStarsListener(IAnyStarsListener value) {
        var listeners = hasAnyStarsListener
            ? anyStarsListener.value
            : new List<IAnyStarsListener>();
        // Appends at the end, so subscribers stay in the order they were added.
        listeners.Add(value);
        ReplaceAnyStarsListener(listeners);
    }

    public void RemoveAnyStarsListener(IAnyStarsListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyStarsListener.value;
        listeners.Remove(value);
        // Only an emptied list triggers removal; removing from [A, B, C] leaves two entries and
        // goes to Replace.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyStarsListener();
        } else {
            ReplaceAnyStarsListener(listeners);
        }
    }
}

public sealed partial class BattleEntity {

    /// <summary>
    /// Typed read of the video-loading subscriber list; throws when the component is absent.
    /// </summary>
    public AnyVideoLoadingListenerComponent anyVideoLoadingListener { get { return (AnyVideoLoadingListenerComponent)GetComponent(BattleComponentsLookup.AnyVideoLoadingListener); } }
    public bool hasAnyVideoLoadingListener { get { return HasComponent(BattleComponentsLookup.AnyVideoLoadingListener); } }

    public void AddAnyVideoLoadingListener(List<IAnyVideoLoadingListener> newValue) {
        var index = BattleComponentsLookup.AnyVideoLoadingListener;
        var component = (AnyVideoLoadingListenerComponent)CreateComponent(index, typeof(AnyVideoLoadingListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnyVideoLoadingListener(List<IAnyVideoLoadingListener> newValue) {
        var index = BattleComponentsLookup.AnyVideoLoadingListener;
        var component = (AnyVideoLoadingListenerComponent)CreateComponent(index, typeof(AnyVideoLoadingListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyVideoLoadingListener() {
        RemoveComponent(BattleComponentsLookup.AnyVideoLoadingListener);
    }

    /// <summary>
    /// On first use the component is created here, so callers need not add an empty list
    /// beforehand.
    /// </summary>
    public void AddAnyVideoLoadingListener(IAnyVideoLoadingListener value) {
        var listeners = hasAnyVideoLoadingListener
            ? anyVideoLoadingListener.value
            : new List<IAnyVideoLoadingListener>();
        listeners.Add(value);
        ReplaceAnyVideoLoadingListener(listeners);
    }

    public void RemoveAnyVideoLoadingListener(IAnyVideoLoadingListener value, bool removeComponentWhenEmpty = true) {
        var listeners = anyVideoLoadingListener.value;
        listeners.Remove(value);
        // Trace with [A] and removeComponentWhenEmpty false: the count drops to 0, the condition
        // fails, and an empty list is re-attached through Replace.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAnyVideoLoadingListener();
        } else {
            ReplaceAnyVideoLoadingListener(listeners);
        }
    }
}

public sealed partial class BattleEntity {

    public AssetComponent asset { get { return (AssetComponent)GetComponent(BattleComponentsLookup.Asset); } }
    /// <summary>
    /// True when an asset name component is attached to this entity.
    /// </summary>
    public bool hasAsset { get { return HasComponent(BattleComponentsLookup.Asset); } }

    /// <summary>
    /// Writes the one field, name, before attaching, so a pooled instance's old name never reaches
    /// the entity.
    /// </summary>
    public void AddAsset(string newName) {
        var index = BattleComponentsLookup.Asset;
        var component = (AssetComponent)CreateComponent(index, typeof(AssetComponent));
        component.name = newName;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not an asset is attached: with none it adds, otherwise it swaps in a new
    /// instance and pools the old one.
    /// </summary>
    public void ReplaceAsset(string newName) {
        var index = BattleComponentsLookup.Asset;
        var component = (AssetComponent)CreateComponent(index, typeof(AssetComponent));
        component.name = newName;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws when no asset component is attached; check hasAsset first if unsure.
    /// </summary>
    public void RemoveAsset() {
        RemoveComponent(BattleComponentsLookup.Asset);
    }
}

public sealed partial class BattleEntity {

    public AudioComponent audio { get { return (AudioComponent)GetComponent(BattleComponentsLookup.Audio); } }
    /// <summary>
    /// Check before reading audio; the getter throws on an entity without it.
    /// </summary>
    public bool hasAudio { get { return HasComponent(BattleComponentsLookup.Audio); } }

    /// <summary>
    /// Stores the name string as passed; null is not rejected here.
    /// </summary>
    public void AddAudio(string newName) {
        var index = BattleComponentsLookup.Audio;
        var component = (AudioComponent)CreateComponent(index, typeof(AudioComponent));
        component.name = newName;
        AddComponent(index, component);
    }

    /// <summary>
    /// A new instance is built even when the name is unchanged, so the replace event fires on every
    /// call.
    /// </summary>
    public void ReplaceAudio(string newName) {
        var index = BattleComponentsLookup.Audio;
        var component = (AudioComponent)CreateComponent(index, typeof(AudioComponent));
        component.name = newName;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches the audio component; pooled instances keep their last name until reused and
    /// overwritten.
    /// </summary>
    public void RemoveAudio() {
        RemoveComponent(BattleComponentsLookup.Audio);
    }
}

public sealed partial class BattleEntity {

    public AudioListenerComponent audioListener { get { return (AudioListenerComponent)GetComponent(BattleComponentsLookup.AudioListener); } }
    /// <summary>
    /// Has-check for this entity's audio subscriber list.
    /// </summary>
    public bool hasAudioListener { get { return HasComponent(BattleComponentsLookup.AudioListener); } }

    /// <summary>
    /// The list is attached by reference, so the caller must not expect a private copy.
    /// </summary>
    public void AddAudioListener(List<IAudioListener> newValue) {
        var index = BattleComponentsLookup.AudioListener;
        var component = (AudioListenerComponent)CreateComponent(index, typeof(AudioListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAudioListener(List<IAudioListener> newValue) {
        var index = BattleComponentsLookup.AudioListener;
        var component = (AudioListenerComponent)CreateComponent(index, typeof(AudioListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAudioListener() {
        RemoveComponent(BattleComponentsLookup.AudioListener);
    }

    /// <summary>
    /// Subscribers collect in one shared list per entity; each call appends one entry and replaces
    /// the component.
    /// </summary>
    public void AddAudioListener(IAudioListener value) {
        var listeners = hasAudioListener
            ? audioListener.value
            : new List<IAudioListener>();
        listeners.Add(value);
        ReplaceAudioListener(listeners);
    }

    public void RemoveAudioListener(IAudioListener value, bool removeComponentWhenEmpty = true) {
        var listeners = audioListener.value;
        // No error when the listener was never added; the list is just re-attached unchanged, or
        // removed if it was already empty.
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAudioListener();
        } else {
            ReplaceAudioListener(listeners);
        }
    }
}

public sealed partial class BattleEntity {

    public AudioPlayingComponent audioPlaying { get { return (AudioPlayingComponent)GetComponent(BattleComponentsLookup.AudioPlaying); } }
    /// <summary>
    /// True while a playing-time component is attached.
    /// </summary>
    public bool hasAudioPlaying { get { return HasComponent(BattleComponentsLookup.AudioPlaying); } }

    /// <summary>
    /// Sets the single float field, time, on a possibly pooled instance before adding it.
    /// </summary>
    public void AddAudioPlaying(float newTime) {
        var index = BattleComponentsLookup.AudioPlaying;
        var component = (AudioPlayingComponent)CreateComponent(index, typeof(AudioPlayingComponent));
        component.time = newTime;
        AddComponent(index, component);
    }

    /// <summary>
    /// To move the time forward, read audioPlaying.time first (after hasAudioPlaying) and pass the
    /// new value; the component is never edited in place here.
    /// </summary>
    public void ReplaceAudioPlaying(float newTime) {
        var index = BattleComponentsLookup.AudioPlaying;
        var component = (AudioPlayingComponent)CreateComponent(index, typeof(AudioPlayingComponent));
        component.time = newTime;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws when the component is absent; removing it raises the entity's component-removed
    /// event.
    /// </summary>
    public void RemoveAudioPlaying() {
        RemoveComponent(BattleComponentsLookup.AudioPlaying);
    }
}

public sealed partial class BattleEntity {

    public AudioPlayingListenerComponent audioPlayingListener { get { return (AudioPlayingListenerComponent)GetComponent(BattleComponentsLookup.AudioPlayingListener); } }
    /// <summary>
    /// Has-check for the list notified on AudioPlaying changes of this entity.
    /// </summary>
    public bool hasAudioPlayingListener { get { return HasComponent(BattleComponentsLookup.AudioPlayingListener); } }

    public void AddAudioPlayingListener(List<IAudioPlayingListener> newValue) {
        var index = BattleComponentsLookup.AudioPlayingListener;
        var component = (AudioPlayingListenerComponent)CreateComponent(index, typeof(AudioPlayingListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAudioPlayingListener(List<IAudioPlayingListener> newValue) {
        var index = BattleComponentsLookup.AudioPlayingListener;
        var component = (AudioPlayingListenerComponent)CreateComponent(index, typeof(AudioPlayingListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAudioPlayingListener() {
        RemoveComponent(BattleComponentsLookup.AudioPlayingListener);
    }

    /// <summary>
    /// Grows the list in place and re-attaches it through Replace, creating both on first use.
    /// </summary>
    public void AddAudioPlayingListener(IAudioPlayingListener value) {
        var listeners = hasAudioPlayingListener
            ? audioPlayingListener.value
            : new List<IAudioPlayingListener>();
        listeners.Add(value);
        ReplaceAudioPlayingListener(listeners);
    }

    public void RemoveAudioPlayingListener(IAudioPlayingListener value, bool removeComponentWhenEmpty = true) {
        var listeners = audioPlayingListener.value;
        listeners.Remove(value);
        // The default flag removes the component once the last subscriber leaves.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAudioPlayingListener();
        } else {
            ReplaceAudioPlayingListener(listeners);
        }
    }
}

public sealed partial class BattleEntity {

    public AudioPlayingRemovedListenerComponent audioPlayingRemovedListener { get { return (AudioPlayingRemovedListenerComponent)GetComponent(BattleComponentsLookup.AudioPlayingRemovedListener); } }
    /// <summary>
    /// Has-check for the list notified when this entity loses AudioPlaying.
    /// </summary>
    public bool hasAudioPlayingRemovedListener { get { return HasComponent(BattleComponentsLookup.AudioPlayingRemovedListener); } }

    public void AddAudioPlayingRemovedListener(List<IAudioPlayingRemovedListener> newValue) {
        var index = BattleComponentsLookup.AudioPlayingRemovedListener;
        var component = (AudioPlayingRemovedListenerComponent)CreateComponent(index, typeof(AudioPlayingRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAudioPlayingRemovedListener(List<IAudioPlayingRemovedListener> newValue) {
        var index = BattleComponentsLookup.AudioPlayingRemovedListener;
        var component = (AudioPlayingRemovedListenerComponent)CreateComponent(index, typeof(AudioPlayingRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAudioPlayingRemovedListener() {
        RemoveComponent(BattleComponentsLookup.AudioPlayingRemovedListener);
    }

    /// <summary>
    /// Same fetch-or-create, append, replace sequence as the other listener lists.
    /// </summary>
    public void AddAudioPlayingRemovedListener(IAudioPlayingRemovedListener value) {
        var listeners = hasAudioPlayingRemovedListener
            ? audioPlayingRemovedListener.value
            : new List<IAudioPlayingRemovedListener>();
        listeners.Add(value);
        ReplaceAudioPlayingRemovedListener(listeners);
    }

    public void RemoveAudioPlayingRemovedListener(IAudioPlayingRemovedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = audioPlayingRemovedListener.value;
        listeners.Remove(value);
        // With entries remaining, or the flag false, the edited list is re-attached instead.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveAudioPlayingRemovedListener();
        } else {
            ReplaceAudioPlayingRemovedListener(listeners);
        }
    }
}

public sealed partial class BattleEntity {

    /// <summary>
    /// Flags share one instance when the pool is empty; they hold no data.
    /// </summary>
    static readonly AutoPlayComponent autoPlayComponent = new AutoPlayComponent();

    /// <summary>
    /// Reading is a has-check; writing adds or removes the component only when the value actually
    /// changes.
    /// </summary>
    public bool isAutoPlay {
        get { return HasComponent(BattleComponentsLookup.AutoPlay); }
        set {
            // Without this guard, setting true twice would call AddComponent on a present
            // component and throw, and setting false on an unset flag would call RemoveComponent
            // and throw; here both are no-ops.
            if (value != isAutoPlay) {
                var index = BattleComponentsLookup.AutoPlay;
                if (value) {
                    // GetComponentPool gives the stack of spare instances for this index; Entitas
                    // pushes a removed component onto it, which is where a later set to true finds
                    // it.
                    var componentPool = GetComponentPool(index);
                    // Trace: the first set to true with an empty pool attaches autoPlayComponent;
                    // setting false pushes that instance to the pool; the next set to true pops it
                    // back.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : autoPlayComponent;

                    AddComponent(index, component);
                } else {
                    // Raises the entity's component-removed event, so code watching this flag sees
                    // it cleared.
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class BattleEntity {

    public BattleAnyAssetListenerComponent battleAnyAssetListener { get { return (BattleAnyAssetListenerComponent)GetComponent(BattleComponentsLookup.BattleAnyAssetListener); } }
    /// <summary>
    /// Has-check for this battle entity's asset subscriber list.
    /// </summary>
    public bool hasBattleAnyAssetListener { get { return HasComponent(BattleComponentsLookup.BattleAnyAssetListener); } }

    public void AddBattleAnyAssetListener(List<IBattleAnyAssetListener> newValue) {
        var index = BattleComponentsLookup.BattleAnyAssetListener;
        var component = (BattleAnyAssetListenerComponent)CreateComponent(index, typeof(BattleAnyAssetListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleAnyAssetListener(List<IBattleAnyAssetListener> newValue) {
        var index = BattleComponentsLookup.BattleAnyAssetListener;
        var component = (BattleAnyAssetListenerComponent)CreateComponent(index, typeof(BattleAnyAssetListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleAnyAssetListener() {
        RemoveComponent(BattleComponentsLookup.BattleAnyAssetListener);
    }

    /// <summary>
    /// Appends one subscriber; duplicates are kept, as in every other list here.
    /// </summary>
    public void AddBattleAnyAssetListener(IBattleAnyAssetListener value) {
        var listeners = hasBattleAnyAssetListener
            ? battleAnyAssetListener.value
            : new List<IBattleAnyAssetListener>();
        listeners.Add(value);
        ReplaceBattleAnyAssetListener(listeners);
    }

    public void RemoveBattleAnyAssetListener(IBattleAnyAssetListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleAnyAssetListener.value;
        listeners.Remove(value);
        // An emptied list takes the component with it unless the caller passed false.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleAnyAssetListener();
        } else {
            ReplaceBattleAnyAssetListener(listeners);
        }
    }
}

public sealed partial class BattleEntity {

    public BattleDestroyedListenerComponent battleDestroyedListener { get { return (BattleDestroyedListenerComponent)GetComponent(BattleComponentsLookup.BattleDestroyedListener); } }
    /// <summary>
    /// Has-check for the list notified when this entity is flagged destroyed.
    /// </summary>
    public bool hasBattleDestroyedListener { get { return HasComponent(BattleComponentsLookup.BattleDestroyedListener); } }

    public void AddBattleDestroyedListener(List<IBattleDestroyedListener> newValue) {
        var index = BattleComponentsLookup.BattleDestroyedListener;
        var component = (BattleDestroyedListenerComponent)CreateComponent(index, typeof(BattleDestroyedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleDestroyedListener(List<IBattleDestroyedListener> newValue) {
        var index = BattleComponentsLookup.BattleDestroyedListener;
        var component = (BattleDestroyedListenerComponent)CreateComponent(index, typeof(BattleDestroyedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleDestroyedListener() {
        RemoveComponent(BattleComponentsLookup.BattleDestroyedListener);
    }

    /// <summary>
    /// The list and component are created on the first call and reused afterwards.
    /// </summary>
    public void AddBattleDestroyedListener(IBattleDestroyedListener value) {
        var listeners = hasBattleDestroyedListener
            ? battleDestroyedListener.value
            : new List<IBattleDestroyedListener>();
        listeners.Add(value);
        ReplaceBattleDestroyedListener(listeners);
    }

    public void RemoveBattleDestroyedListener(IBattleDestroyedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleDestroyedListener.value;
        listeners.Remove(value);
        // Trace with [A, B] removing B: one entry left, so Replace re-attaches [A].
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleDestroyedListener();
        } else {
            ReplaceBattleDestroyedListener(listeners);
        }
    }
}

public sealed partial class BattleEntity {

    public BattlePositionListenerComponent battlePositionListener { get { return (BattlePositionListenerComponent)GetComponent(BattleComponentsLookup.BattlePositionListener); } }
    /// <summary>
    /// Has-check for the position subscriber list.
    /// </summary>
    public bool hasBattlePositionListener { get { return HasComponent(BattleComponentsLookup.BattlePositionListener); } }

    public void AddBattlePositionListener(List<IBattlePositionListener> newValue) {
        var index = BattleComponentsLookup.BattlePositionListener;
        var component = (BattlePositionListenerComponent)CreateComponent(index, typeof(BattlePositionListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattlePositionListener(List<IBattlePositionListener> newValue) {
        var index = BattleComponentsLookup.BattlePositionListener;
        var component = (BattlePositionListenerComponent)CreateComponent(index, typeof(BattlePositionListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattlePositionListener() {
        RemoveComponent(BattleComponentsLookup.BattlePositionListener);
    }

    /// <summary>
    /// Appends and re-attaches, so watchers of this index see the list change.
    /// </summary>
    public void AddBattlePositionListener(IBattlePositionListener value) {
        var listeners = hasBattlePositionListener
            ? battlePositionListener.value
            : new List<IBattlePositionListener>();
        listeners.Add(value);
        ReplaceBattlePositionListener(listeners);
    }

    public void RemoveBattlePositionListener(IBattlePositionListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battlePositionListener.value;
        listeners.Remove(value);
        // The getter read just above throws first if the component was never added.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattlePositionListener();
        } else {
            ReplaceBattlePositionListener(listeners);
        }
    }
}

public sealed partial class BattleEntity {

    public BattleRevivalTimesComponent battleRevivalTimes { get { return (BattleRevivalTimesComponent)GetComponent(BattleComponentsLookup.BattleRevivalTimes); } }
    /// <summary>
    /// True while a revival count is attached.
    /// </summary>
    public bool hasBattleRevivalTimes { get { return HasComponent(BattleComponentsLookup.BattleRevivalTimes); } }

    /// <summary>
    /// Stores the int as given; no range is enforced here, so negative counts are accepted.
    /// </summary>
    public void AddBattleRevivalTimes(int newValue) {
        var index = BattleComponentsLookup.BattleRevivalTimes;
        var component = (BattleRevivalTimesComponent)CreateComponent(index, typeof(BattleRevivalTimesComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// To change the count, read battleRevivalTimes.value first; trace: from 1,
    /// ReplaceBattleRevivalTimes(2) swaps in a new component holding 2.
    /// </summary>
    public void ReplaceBattleRevivalTimes(int newValue) {
        var index = BattleComponentsLookup.BattleRevivalTimes;
        var component = (BattleRevivalTimesComponent)CreateComponent(index, typeof(BattleRevivalTimesComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleRevivalTimes() {
        RemoveComponent(BattleComponentsLookup.BattleRevivalTimes);
    }
}

public sealed partial class BattleEntity {

    public BattleStateComponent battleState { get { return (BattleStateComponent)GetComponent(BattleComponentsLookup.BattleState); } }
    /// <summary>
    /// Check before reading battleState; the getter throws when the state component is absent.
    /// </summary>
    public bool hasBattleState { get { return HasComponent(BattleComponentsLookup.BattleState); } }

    /// <summary>
    /// newState is a value of the State enum nested inside BattleStateComponent.
    /// </summary>
    public void AddBattleState(BattleStateComponent.State newState) {
        var index = BattleComponentsLookup.BattleState;
        var component = (BattleStateComponent)CreateComponent(index, typeof(BattleStateComponent));
        component.state = newState;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each call raises the replace event, even when the same state is passed again.
    /// </summary>
    public void ReplaceBattleState(BattleStateComponent.State newState) {
        var index = BattleComponentsLookup.BattleState;
        var component = (BattleStateComponent)CreateComponent(index, typeof(BattleStateComponent));
        component.state = newState;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleState() {
        RemoveComponent(BattleComponentsLookup.BattleState);
    }
}

public sealed partial class BattleEntity {

    public BattleStepComponent battleStep { get { return (BattleStepComponent)GetComponent(BattleComponentsLookup.BattleStep); } }
    /// <summary>
    /// True while a step component is attached.
    /// </summary>
    public bool hasBattleStep { get { return HasComponent(BattleComponentsLookup.BattleStep); } }

    /// <summary>
    /// Sets both SongId and Step before attaching, so a pooled instance keeps neither old value.
    /// </summary>
    public void AddBattleStep(string newSongId, BattleStep newStep) {
        var index = BattleComponentsLookup.BattleStep;
        var component = (BattleStepComponent)CreateComponent(index, typeof(BattleStepComponent));
        component.SongId = newSongId;
        component.Step = newStep;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both values must be passed together; to change only Step, pass the current battleStep.SongId
    /// back in.
    /// </summary>
    public void ReplaceBattleStep(string newSongId, BattleStep newStep) {
        var index = BattleComponentsLookup.BattleStep;
        var component = (BattleStepComponent)CreateComponent(index, typeof(BattleStepComponent));
        component.SongId = newSongId;
        component.Step = newStep;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleStep() {
        RemoveComponent(BattleComponentsLookup.BattleStep);
    }
}

public sealed partial class BattleEntity {

    public BestComboComponent bestCombo { get { return (BestComboComponent)GetComponent(BattleComponentsLookup.BestCombo); } }
    /// <summary>
    /// True while a best-combo record is attached.
    /// </summary>
    public bool hasBestCombo { get { return HasComponent(BattleComponentsLookup.BestCombo); } }

    /// <summary>
    /// Fills count and comboType on the possibly pooled instance before adding it.
    /// </summary>
    public void AddBestCombo(int newCount, ComboType newComboType) {
        var index = BattleComponentsLookup.BestCombo;
        var component = (BestComboComponent)CreateComponent(index, typeof(BestComboComponent));
        component.count = newCount;
        component.comboType = newComboType;
        AddComponent(index, component);
    }

    /// <summary>
    /// Trace: with bestCombo.count at 12 and a new count of 15, ReplaceBestCombo(15, type) swaps in
    /// a fresh instance; this method does no comparison of its own.
    /// </summary>
    public void ReplaceBestCombo(int newCount, ComboType newComboType) {
        var index = BattleComponentsLookup.BestCombo;
        var component = (BestComboComponent)CreateComponent(index, typeof(BestComboComponent));
        component.count = newCount;
        component.comboType = newComboType;
        ReplaceComponent(index, component);
    }

    public void RemoveBestCombo() {
        RemoveComponent(BattleComponentsLookup.BestCombo);
    }
}

public sealed partial class BattleEntity {

    public ComboComponent combo { get { return (ComboComponent)GetComponent(BattleComponentsLookup.Combo); } }
    /// <summary>
    /// Check before reading combo, since the getter throws when it is missing.
    /// </summary>
    public bool hasCombo { get { return HasComponent(BattleComponentsLookup.Combo); } }

    /// <summary>
    /// Both fields are written, so a reused instance carries no stale count or type.
    /// </summary>
    public void AddCombo(int newCount, ComboType newComboType) {
        var index = BattleComponentsLookup.Combo;
        var component = (ComboComponent)CreateComponent(index, typeof(ComboComponent));
        component.count = newCount;
        component.comboType = newComboType;
        AddComponent(index, component);
    }

    /// <summary>
    /// To extend a combo, read combo.count first; trace: from 4, ReplaceCombo(5, combo.comboType)
    /// keeps the type and raises the count.
    /// </summary>
    public void ReplaceCombo(int newCount, ComboType newComboType) {
        var index = BattleComponentsLookup.Combo;
        var component = (ComboComponent)CreateComponent(index, typeof(ComboComponent));
        component.count = newCount;
        component.comboType = newComboType;
        ReplaceComponent(index, component);
    }

    public void RemoveCombo() {
        RemoveComponent(BattleComponentsLookup.Combo);
    }
}

public sealed partial class BattleEntity {

    public DeathComponent death { get { return (DeathComponent)GetComponent(BattleComponentsLookup.Death); } }
    /// <summary>
    /// True while a death component is attached.
    /// </summary>
    public bool hasDeath { get { return HasComponent(BattleComponentsLookup.Death); } }

    /// <summary>
    /// All three fields are set before attaching; none keep a value from an earlier use of a pooled
    /// instance.
    /// </summary>
    public void AddDeath(bool newIsDead, int newCount, int newKeyIndex) {
        var index = BattleComponentsLookup.Death;
        var component = (DeathComponent)CreateComponent(index, typeof(DeathComponent));
        component.isDead = newIsDead;
        component.count = newCount;
        component.keyIndex = newKeyIndex;
        AddComponent(index, component);
    }

    /// <summary>
    /// Every call must pass all three values; to change one, read the other two from death first or
    /// they are overwritten.
    /// </summary>
    public void ReplaceDeath(bool newIsDead, int newCount, int newKeyIndex) {
        var index = BattleComponentsLookup.Death;
        var component = (DeathComponent)CreateComponent(index, typeof(DeathComponent));
        component.isDead = newIsDead;
        component.count = newCount;
        component.keyIndex = newKeyIndex;
        ReplaceComponent(index, component);
    }

    public void RemoveDeath() {
        RemoveComponent(BattleComponentsLookup.Death);
    }
}

public sealed partial class BattleEntity {

    /// <summary>
    /// The shared fallback instance for the destroyed flag; it is used only when the pool for this
    /// index is empty.
    /// </summary>
    static readonly DestroyedComponent destroyedComponent = new DestroyedComponent();

    public bool isDestroyed {
        get { return HasComponent(BattleComponentsLookup.Destroyed); }
        set {
            // Setting the flag to its current value does nothing and raises no event.
            if (value != isDestroyed) {
                var index = BattleComponentsLookup.Destroyed;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Prefers a pooled instance and falls back to the static one.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : destroyedComponent;

                    AddComponent(index, component);
                } else {
                    // The removed instance goes back to the pool for this index, ready for the
                    // next set to true.
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class BattleEntity {

    public EndTimeComponent endTime { get { return (EndTimeComponent)GetComponent(BattleComponentsLookup.EndTime); } }
    /// <summary>
    /// True while an end-time component is attached.
    /// </summary>
    public bool hasEndTime { get { return HasComponent(BattleComponentsLookup.EndTime); } }

    /// <summary>
    /// Stores the float as given; no check against other times is made here.
    /// </summary>
    public void AddEndTime(float newValue) {
        var index = BattleComponentsLookup.EndTime;
        var component = (EndTimeComponent)CreateComponent(index, typeof(EndTimeComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Always builds a new instance, so watchers see a replace even for an equal value.
    /// </summary>
    public void ReplaceEndTime(float newValue) {
        var index = BattleComponentsLookup.EndTime;
        var component = (EndTimeComponent)CreateComponent(index, typeof(EndTimeComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveEndTime() {
        RemoveComponent(BattleComponentsLookup.EndTime);
    }
}

public sealed partial class BattleEntity {

    /// <summary>
    /// Fallback instance for the in-guide flag, used only when its pool is empty.
    /// </summary>
    static readonly InGuideComponent inGuideComponent = new InGuideComponent();

    public bool isInGuide {
        get { return HasComponent(BattleComponentsLookup.InGuide); }
        set {
            // Guard keeps AddComponent and RemoveComponent from being called in a state where they
            // would throw.
            if (value != isInGuide) {
                var index = BattleComponentsLookup.InGuide;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : inGuideComponent;

                    // Attaching raises the component-added event for the in-guide index.
                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class BattleEntity {

    public LoseHpComponent loseHp { get { return (LoseHpComponent)GetComponent(BattleComponentsLookup.LoseHp); } }
    /// <summary>
    /// True while a lose-hp component is attached.
    /// </summary>
    public bool hasLoseHp { get { return HasComponent(BattleComponentsLookup.LoseHp); } }

    /// <summary>
    /// Stores the int as given, with no sign or range check.
    /// </summary>
    public void AddLoseHp(int newValue) {
        var index = BattleComponentsLookup.LoseHp;
        var component = (LoseHpComponent)CreateComponent(index, typeof(LoseHpComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing keeps only the new value; any accumulation has to be done by the caller before the
    /// call.
    /// </summary>
    public void ReplaceLoseHp(int newValue) {
        var index = BattleComponentsLookup.LoseHp;
        var component = (LoseHpComponent)CreateComponent(index, typeof(LoseHpComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveLoseHp() {
        RemoveComponent(BattleComponentsLookup.LoseHp);
    }
}

public sealed partial class BattleEntity {

    /// <summary>
    /// Fallback instance for the main-camera flag.
    /// </summary>
    static readonly MainCameraComponent mainCameraComponent = new MainCameraComponent();

    public bool isMainCamera {
        get { return HasComponent(BattleComponentsLookup.MainCamera); }
        set {
            // A repeated set to true is a no-op, so no second add is attempted.
            if (value != isMainCamera) {
                var index = BattleComponentsLookup.MainCamera;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Pops a spare instance when one exists; otherwise the static instance is
                    // attached.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : mainCameraComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class BattleEntity {

    public MissComponent miss { get { return (MissComponent)GetComponent(BattleComponentsLookup.Miss); } }
    /// <summary>
    /// True while a miss count is attached.
    /// </summary>
    public bool hasMiss { get { return HasComponent(BattleComponentsLookup.Miss); } }

    /// <summary>
    /// Sets count on the possibly pooled instance before adding it.
    /// </summary>
    public void AddMiss(int newCount) {
        var index = BattleComponentsLookup.Miss;
        var component = (MissComponent)CreateComponent(index, typeof(MissComponent));
        component.count = newCount;
        AddComponent(index, component);
    }

    /// <summary>
    /// Trace: with miss.count at 3, ReplaceMiss(4) swaps in a new component holding 4; the old one
    /// is pooled.
    /// </summary>
    public void ReplaceMiss(int newCount) {
        var index = BattleComponentsLookup.Miss;
        var component = (MissComponent)CreateComponent(index, typeof(MissComponent));
        component.count = newCount;
        ReplaceComponent(index, component);
    }

    public void RemoveMiss() {
        RemoveComponent(BattleComponentsLookup.Miss);
    }
}

public sealed partial class BattleEntity {

    public MoreHpComponent moreHp { get { return (MoreHpComponent)GetComponent(BattleComponentsLookup.MoreHp); } }
    /// <summary>
    /// True while a more-hp component is attached.
    /// </summary>
    public bool hasMoreHp { get { return HasComponent(BattleComponentsLookup.MoreHp); } }

    /// <summary>
    /// Stores the int as passed; no bound is applied here.
    /// </summary>
    public void AddMoreHp(int newValue) {
        var index = BattleComponentsLookup.MoreHp;
        var component = (MoreHpComponent)CreateComponent(index, typeof(MoreHpComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace works on an entity with or without the component.
    /// </summary>
    public void ReplaceMoreHp(int newValue) {
        var index = BattleComponentsLookup.MoreHp;
        var component = (MoreHpComponent)CreateComponent(index, typeof(MoreHpComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveMoreHp() {
        RemoveComponent(BattleComponentsLookup.MoreHp);
    }
}

public sealed partial class BattleEntity {

    public PlayerLifeComponent playerLife { get { return (PlayerLifeComponent)GetComponent(BattleComponentsLookup.PlayerLife); } }
    /// <summary>
    /// Check before reading playerLife; the getter throws when it is missing.
    /// </summary>
    public bool hasPlayerLife { get { return HasComponent(BattleComponentsLookup.PlayerLife); } }

    /// <summary>
    /// Writes both value and isAdd; a reused instance keeps neither old field.
    /// </summary>
    public void AddPlayerLife(float newValue, bool newIsAdd) {
        var index = BattleComponentsLookup.PlayerLife;
        var component = (PlayerLifeComponent)CreateComponent(index, typeof(PlayerLifeComponent));
        component.value = newValue;
        component.isAdd = newIsAdd;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both fields must be supplied on every call; pass the current isAdd back if only value should
    /// change.
    /// </summary>
    public void ReplacePlayerLife(float newValue, bool newIsAdd) {
        var index = BattleComponentsLookup.PlayerLife;
        var component = (PlayerLifeComponent)CreateComponent(index, typeof(PlayerLifeComponent));
        component.value = newValue;
        component.isAdd = newIsAdd;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerLife() {
        RemoveComponent(BattleComponentsLookup.PlayerLife);
    }
}

public sealed partial class BattleEntity {

    public PlaySongIdComponent playSongId { get { return (PlaySongIdComponent)GetComponent(BattleComponentsLookup.PlaySongId); } }
    /// <summary>
    /// True while a song id is attached.
    /// </summary>
    public bool hasPlaySongId { get { return HasComponent(BattleComponentsLookup.PlaySongId); } }

    /// <summary>
    /// Stores the string reference as given, null included.
    /// </summary>
    public void AddPlaySongId(string newValue) {
        var index = BattleComponentsLookup.PlaySongId;
        var component = (PlaySongIdComponent)CreateComponent(index, typeof(PlaySongIdComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps in a fresh component and pools the old one.
    /// </summary>
    public void ReplacePlaySongId(string newValue) {
        var index = BattleComponentsLookup.PlaySongId;
        var component = (PlaySongIdComponent)CreateComponent(index, typeof(PlaySongIdComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePlaySongId() {
        RemoveComponent(BattleComponentsLookup.PlaySongId);
    }
}

public sealed partial class BattleEntity {

    public PositionComponent position { get { return (PositionComponent)GetComponent(BattleComponentsLookup.Position); } }
    /// <summary>
    /// Check before reading position; the getter throws when it is absent.
    /// </summary>
    public bool hasPosition { get { return HasComponent(BattleComponentsLookup.Position); } }

    /// <summary>
    /// Vector3 is a struct, so the component holds its own copy and later changes to the caller's
    /// variable do not reach it.
    /// </summary>
    public void AddPosition(Vector3 newValue) {
        var index = BattleComponentsLookup.Position;
        var component = (PositionComponent)CreateComponent(index, typeof(PositionComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing is the route for moving an entity, since the component is never edited in place
    /// here.
    /// </summary>
    public void ReplacePosition(Vector3 newValue) {
        var index = BattleComponentsLookup.Position;
        var component = (PositionComponent)CreateComponent(index, typeof(PositionComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePosition() {
        RemoveComponent(BattleComponentsLookup.Position);
    }
}

public sealed partial class BattleEntity {

    public ProgressComponent progress { get { return (ProgressComponent)GetComponent(BattleComponentsLookup.Progress); } }
    /// <summary>
    /// True while a progress value is attached.
    /// </summary>
    public bool hasProgress { get { return HasComponent(BattleComponentsLookup.Progress); } }

    /// <summary>
    /// Stores the float as passed; no clamping is done here.
    /// </summary>
    public void AddProgress(float newValue) {
        var index = BattleComponentsLookup.Progress;
        var component = (ProgressComponent)CreateComponent(index, typeof(ProgressComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each call builds a new instance and raises the replace event.
    /// </summary>
    public void ReplaceProgress(float newValue) {
        var index = BattleComponentsLookup.Progress;
        var component = (ProgressComponent)CreateComponent(index, typeof(ProgressComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveProgress() {
        RemoveComponent(BattleComponentsLookup.Progress);
    }
}

public sealed partial class BattleEntity {

    public ScoreComponent score { get { return (ScoreComponent)GetComponent(BattleComponentsLookup.Score); } }
    /// <summary>
    /// True while a score is attached.
    /// </summary>
    public bool hasScore { get { return HasComponent(BattleComponentsLookup.Score); } }

    /// <summary>
    /// Stores the int unchecked; any summing is done by the caller.
    /// </summary>
    public void AddScore(int newValue) {
        var index = BattleComponentsLookup.Score;
        var component = (ScoreComponent)CreateComponent(index, typeof(ScoreComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Trace: with score.value at 100 and 20 more earned, ReplaceScore(120) swaps in a component
    /// holding 120.
    /// </summary>
    public void ReplaceScore(int newValue) {
        var index = BattleComponentsLookup.Score;
        var component = (ScoreComponent)CreateComponent(index, typeof(ScoreComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveScore() {
        RemoveComponent(BattleComponentsLookup.Score);
    }
}

public sealed partial class BattleEntity {

    public ScoreTypeCountComponent scoreTypeCount { get { return (ScoreTypeCountComponent)GetComponent(BattleComponentsLookup.ScoreTypeCount); } }
    /// <summary>
    /// Check before reading scoreTypeCount; the getter throws when it is missing.
    /// </summary>
    public bool hasScoreTypeCount { get { return HasComponent(BattleComponentsLookup.ScoreTypeCount); } }

    /// <summary>
    /// All three counts are set before attaching, so pooled instances keep no stale tallies.
    /// </summary>
    public void AddScoreTypeCount(int newPerfectCount, int newGreatCount, int newGoodCount) {
        var index = BattleComponentsLookup.ScoreTypeCount;
        var component = (ScoreTypeCountComponent)CreateComponent(index, typeof(ScoreTypeCountComponent));
        component.perfectCount = newPerfectCount;
        component.greatCount = newGreatCount;
        component.goodCount = newGoodCount;
        AddComponent(index, component);
    }

    /// <summary>
    /// To bump one count, pass the other two through; trace: from (10, 5, 2), one more perfect
    /// gives ReplaceScoreTypeCount(11, 5, 2).
    /// </summary>
    public void ReplaceScoreTypeCount(int newPerfectCount, int newGreatCount, int newGoodCount) {
        var index = BattleComponentsLookup.ScoreTypeCount;
        var component = (ScoreTypeCountComponent)CreateComponent(index, typeof(ScoreTypeCountComponent));
        component.perfectCount = newPerfectCount;
        component.greatCount = newGreatCount;
        component.goodCount = newGoodCount;
        ReplaceComponent(index, component);
    }

    public void RemoveScoreTypeCount() {
        RemoveComponent(BattleComponentsLookup.ScoreTypeCount);
    }
}

public sealed partial class BattleEntity {

    public SimulatorComponent simulator { get { return (SimulatorComponent)GetComponent(BattleComponentsLookup.Simulator); } }
    /// <summary>
    /// True while a simulator component is attached.
    /// </summary>
    public bool hasSimulator { get { return HasComponent(BattleComponentsLookup.Simulator); } }

    /// <summary>
    /// songModel is stored by reference alongside the two float times; nothing checks that
    /// startTime is below endTime.
    /// </summary>
    public void AddSimulator(SongModel newSongModel, float newStartTime, float newEndTime) {
        var index = BattleComponentsLookup.Simulator;
        var component = (SimulatorComponent)CreateComponent(index, typeof(SimulatorComponent));
        component.songModel = newSongModel;
        component.startTime = newStartTime;
        component.endTime = newEndTime;
        AddComponent(index, component);
    }

    /// <summary>
    /// All three fields are rewritten on every call; pass the current songModel back to change only
    /// the times.
    /// </summary>
    public void ReplaceSimulator(SongModel newSongModel, float newStartTime, float newEndTime) {
        var index = BattleComponentsLookup.Simulator;
        var component = (SimulatorComponent)CreateComponent(index, typeof(SimulatorComponent));
        component.songModel = newSongModel;
        component.startTime = newStartTime;
        component.endTime = newEndTime;
        ReplaceComponent(index, component);
    }

    public void RemoveSimulator() {
        RemoveComponent(BattleComponentsLookup.Simulator);
    }
}

public sealed partial class BattleEntity {

    public SimulatorListenerComponent simulatorListener { get { return (SimulatorListenerComponent)GetComponent(BattleComponentsLookup.SimulatorListener); } }
    /// <summary>
    /// Has-check for the simulator subscriber list.
    /// </summary>
    public bool hasSimulatorListener { get { return HasComponent(BattleComponentsLookup.SimulatorListener); } }

    public void AddSimulatorListener(List<ISimulatorListener> newValue) {
        var index = BattleComponentsLookup.SimulatorListener;
        var component = (SimulatorListenerComponent)CreateComponent(index, typeof(SimulatorListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceSimulatorListener(List<ISimulatorListener> newValue) {
        var index = BattleComponentsLookup.SimulatorListener;
        var component = (SimulatorListenerComponent)CreateComponent(index, typeof(SimulatorListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSimulatorListener() {
        RemoveComponent(BattleComponentsLookup.SimulatorListener);
    }

    /// <summary>
    /// Same fetch-or-create, append, replace path as the other lists.
    /// </summary>
    public void AddSimulatorListener(ISimulatorListener value) {
        var listeners = hasSimulatorListener
            ? simulatorListener.value
            : new List<ISimulatorListener>();
        listeners.Add(value);
        ReplaceSimulatorListener(listeners);
    }

    public void RemoveSimulatorListener(ISimulatorListener value, bool removeComponentWhenEmpty = true) {
        var listeners = simulatorListener.value;
        listeners.Remove(value);
        // Trace with [A] and the default flag: the count reaches 0 and the component is removed.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveSimulatorListener();
        } else {
            ReplaceSimulatorListener(listeners);
        }
    }
}

public sealed partial class BattleEntity {

    public SimulatorSpeedMultipleComponent simulatorSpeedMultiple { get { return (SimulatorSpeedMultipleComponent)GetComponent(BattleComponentsLookup.SimulatorSpeedMultiple); } }
    /// <summary>
    /// True while a speed multiple is attached.
    /// </summary>
    public bool hasSimulatorSpeedMultiple { get { return HasComponent(BattleComponentsLookup.SimulatorSpeedMultiple); } }

    /// <summary>
    /// Stores the int as given; zero and negative values are not rejected here.
    /// </summary>
    public void AddSimulatorSpeedMultiple(int newValue) {
        var index = BattleComponentsLookup.SimulatorSpeedMultiple;
        var component = (SimulatorSpeedMultipleComponent)CreateComponent(index, typeof(SimulatorSpeedMultipleComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing always pools the previous instance and raises the replace event.
    /// </summary>
    public void ReplaceSimulatorSpeedMultiple(int newValue) {
        var index = BattleComponentsLookup.SimulatorSpeedMultiple;
        var component = (SimulatorSpeedMultipleComponent)CreateComponent(index, typeof(SimulatorSpeedMultipleComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSimulatorSpeedMultiple() {
        RemoveComponent(BattleComponentsLookup.SimulatorSpeedMultiple);
    }
}

public sealed partial class BattleEntity {

    public StarsComponent stars { get { return (StarsComponent)GetComponent(BattleComponentsLookup.Stars); } }
    /// <summary>
    /// True while a stars value is attached.
    /// </summary>
    public bool hasStars { get { return HasComponent(BattleComponentsLookup.Stars); } }

    /// <summary>
    /// Stores the int unchecked.
    /// </summary>
    public void AddStars(int newValue) {
        var index = BattleComponentsLookup.Stars;
        var component = (StarsComponent)CreateComponent(index, typeof(StarsComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works with or without an existing stars component.
    /// </summary>
    public void ReplaceStars(int newValue) {
        var index = BattleComponentsLookup.Stars;
        var component = (StarsComponent)CreateComponent(index, typeof(StarsComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveStars() {
        RemoveComponent(BattleComponentsLookup.Stars);
    }
}

public sealed partial class BattleEntity {

    public TotalScoreComponent totalScore { get { return (TotalScoreComponent)GetComponent(BattleComponentsLookup.TotalScore); } }
    /// <summary>
    /// True while a total score is attached.
    /// </summary>
    public bool hasTotalScore { get { return HasComponent(BattleComponentsLookup.TotalScore); } }

    /// <summary>
    /// Stores the int as given; this component is separate from score and is set on its own.
    /// </summary>
    public void AddTotalScore(int newValue) {
        var index = BattleComponentsLookup.TotalScore;
        var component = (TotalScoreComponent)CreateComponent(index, typeof(TotalScoreComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps in a fresh instance each call, pooling the old one.
    /// </summary>
    public void ReplaceTotalScore(int newValue) {
        var index = BattleComponentsLookup.TotalScore;
        var component = (TotalScoreComponent)CreateComponent(index, typeof(TotalScoreComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTotalScore() {
        RemoveComponent(BattleComponentsLookup.TotalScore);
    }
}

public sealed partial class BattleEntity {

    public VideoComponent video { get { return (VideoComponent)GetComponent(BattleComponentsLookup.Video); } }
    /// <summary>
    /// Check before reading video; the getter throws when it is absent.
    /// </summary>
    public bool hasVideo { get { return HasComponent(BattleComponentsLookup.Video); } }

    /// <summary>
    /// Writes both youtubeID and time before attaching.
    /// </summary>
    public void AddVideo(string newYoutubeID, float newTime) {
        var index = BattleComponentsLookup.Video;
        var component = (VideoComponent)CreateComponent(index, typeof(VideoComponent));
        component.youtubeID = newYoutubeID;
        component.time = newTime;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both fields are required on every call; to change only time, pass video.youtubeID back in.
    /// </summary>
    public void ReplaceVideo(string newYoutubeID, float newTime) {
        var index = BattleComponentsLookup.Video;
        var component = (VideoComponent)CreateComponent(index, typeof(VideoComponent));
        component.youtubeID = newYoutubeID;
        component.time = newTime;
        ReplaceComponent(index, component);
    }

    public void RemoveVideo() {
        RemoveComponent(BattleComponentsLookup.Video);
    }
}

public sealed partial class BattleEntity {

    public VideoIdComponent videoId { get { return (VideoIdComponent)GetComponent(BattleComponentsLookup.VideoId); } }
    /// <summary>
    /// True while a video id is attached.
    /// </summary>
    public bool hasVideoId { get { return HasComponent(BattleComponentsLookup.VideoId); } }

    /// <summary>
    /// Writes the YoutubeID field; this component holds only the id, with no time.
    /// </summary>
    public void AddVideoId(string newYoutubeID) {
        var index = BattleComponentsLookup.VideoId;
        var component = (VideoIdComponent)CreateComponent(index, typeof(VideoIdComponent));
        component.YoutubeID = newYoutubeID;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the id with a new instance; the old one is pooled.
    /// </summary>
    public void ReplaceVideoId(string newYoutubeID) {
        var index = BattleComponentsLookup.VideoId;
        var component = (VideoIdComponent)CreateComponent(index, typeof(VideoIdComponent));
        component.YoutubeID = newYoutubeID;
        ReplaceComponent(index, component);
    }

    public void RemoveVideoId() {
        RemoveComponent(BattleComponentsLookup.VideoId);
    }
}

public sealed partial class BattleEntity {

    public VideoListenerComponent videoListener { get { return (VideoListenerComponent)GetComponent(BattleComponentsLookup.VideoListener); } }
    /// <summary>
    /// Has-check for the list notified on Video changes of this entity.
    /// </summary>
    public bool hasVideoListener { get { return HasComponent(BattleComponentsLookup.VideoListener); } }

    public void AddVideoListener(List<IVideoListener> newValue) {
        var index = BattleComponentsLookup.VideoListener;
        var component = (VideoListenerComponent)CreateComponent(index, typeof(VideoListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceVideoListener(List<IVideoListener> newValue) {
        var index = BattleComponentsLookup.VideoListener;
        var component = (VideoListenerComponent)CreateComponent(index, typeof(VideoListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveVideoListener() {
        RemoveComponent(BattleComponentsLookup.VideoListener);
    }

    /// <summary>
    /// Appends and re-attaches, creating the list on first use.
    /// </summary>
    public void AddVideoListener(IVideoListener value) {
        var listeners = hasVideoListener
            ? videoListener.value
            : new List<IVideoListener>();
        listeners.Add(value);
        ReplaceVideoListener(listeners);
    }

    public void RemoveVideoListener(IVideoListener value, bool removeComponentWhenEmpty = true) {
        var listeners = videoListener.value;
        listeners.Remove(value);
        // Both the flag and an empty list are needed for removal; otherwise the list is
        // re-attached.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveVideoListener();
        } else {
            ReplaceVideoListener(listeners);
        }
    }
}

public sealed partial class BattleEntity {

    /// <summary>
    /// Fallback instance for the video-loading flag, used when its pool is empty.
    /// </summary>
    static readonly VideoLoadingComponent videoLoadingComponent = new VideoLoadingComponent();

    public bool isVideoLoading {
        get { return HasComponent(BattleComponentsLookup.VideoLoading); }
        set {
            // No event fires when the flag is set to the value it already has.
            if (value != isVideoLoading) {
                var index = BattleComponentsLookup.VideoLoading;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : videoLoadingComponent;

                    AddComponent(index, component);
                } else {
                    // The removed instance returns to the pool for reuse by the next set to true.
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class BattleEntity {

    /// <summary>
    /// Fallback instance for the load-success flag.
    /// </summary>
    static readonly VideoLoadSuccessComponent videoLoadSuccessComponent = new VideoLoadSuccessComponent();

    public bool isVideoLoadSuccess {
        get { return HasComponent(BattleComponentsLookup.VideoLoadSuccess); }
        set {
            // Guard keeps both toggles from throwing on a repeated set.
            if (value != isVideoLoadSuccess) {
                var index = BattleComponentsLookup.VideoLoadSuccess;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Pooled instance first, static instance otherwise.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : videoLoadSuccessComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class BattleEntity {

    /// <summary>
    /// Fallback instance for the load-timeout flag.
    /// </summary>
    static readonly VideoLoadTimeoutComponent videoLoadTimeoutComponent = new VideoLoadTimeoutComponent();

    public bool isVideoLoadTimeout {
        get { return HasComponent(BattleComponentsLookup.VideoLoadTimeout); }
        set {
            // A set to false on an unset flag does nothing, so RemoveComponent never sees an
            // absent component.
            if (value != isVideoLoadTimeout) {
                var index = BattleComponentsLookup.VideoLoadTimeout;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : videoLoadTimeoutComponent;

                    // Attaching raises the component-added event for this index.
                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class BattleEntity {

    /// <summary>
    /// Fallback instance for the play-end flag.
    /// </summary>
    static readonly VideoPlayEndComponent videoPlayEndComponent = new VideoPlayEndComponent();

    public bool isVideoPlayEnd {
        get { return HasComponent(BattleComponentsLookup.VideoPlayEnd); }
        set {
            // Only a real change reaches AddComponent or RemoveComponent.
            if (value != isVideoPlayEnd) {
                var index = BattleComponentsLookup.VideoPlayEnd;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : videoPlayEndComponent;

                    AddComponent(index, component);
                } else {
                    // Clears the flag and pools the instance it held.
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class BattleEntity {

    public VideoRemovedListenerComponent videoRemovedListener { get { return (VideoRemovedListenerComponent)GetComponent(BattleComponentsLookup.VideoRemovedListener); } }
    /// <summary>
    /// Has-check for the list notified when this entity loses Video.
    /// </summary>
    public bool hasVideoRemovedListener { get { return HasComponent(BattleComponentsLookup.VideoRemovedListener); } }

    public void AddVideoRemovedListener(List<IVideoRemovedListener> newValue) {
        var index = BattleComponentsLookup.VideoRemovedListener;
        var component = (VideoRemovedListenerComponent)CreateComponent(index, typeof(VideoRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceVideoRemovedListener(List<IVideoRemovedListener> newValue) {
        var index = BattleComponentsLookup.VideoRemovedListener;
        var component = (VideoRemovedListenerComponent)CreateComponent(index, typeof(VideoRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveVideoRemovedListener() {
        RemoveComponent(BattleComponentsLookup.VideoRemovedListener);
    }

    /// <summary>
    /// Grows the list in place and re-attaches it through Replace.
    /// </summary>
    public void AddVideoRemovedListener(IVideoRemovedListener value) {
        var listeners = hasVideoRemovedListener
            ? videoRemovedListener.value
            : new List<IVideoRemovedListener>();
        listeners.Add(value);
        ReplaceVideoRemovedListener(listeners);
    }

    public void RemoveVideoRemovedListener(IVideoRemovedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = videoRemovedListener.value;
        listeners.Remove(value);
        // Trace with [A, B] removing A: one entry left, so Replace runs and the component stays.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveVideoRemovedListener();
        } else {
            ReplaceVideoRemovedListener(listeners);
        }
    }
}

public sealed partial class BattleEntity {

    public VideoSeekToComponent videoSeekTo { get { return (VideoSeekToComponent)GetComponent(BattleComponentsLookup.VideoSeekTo); } }
    /// <summary>
    /// True while a seek target is attached.
    /// </summary>
    public bool hasVideoSeekTo { get { return HasComponent(BattleComponentsLookup.VideoSeekTo); } }

    /// <summary>
    /// Writes the Time field on the possibly pooled instance before adding it.
    /// </summary>
    public void AddVideoSeekTo(float newTime) {
        var index = BattleComponentsLookup.VideoSeekTo;
        var component = (VideoSeekToComponent)CreateComponent(index, typeof(VideoSeekToComponent));
        component.Time = newTime;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each call swaps in a new instance, even for the same time.
    /// </summary>
    public void ReplaceVideoSeekTo(float newTime) {
        var index = BattleComponentsLookup.VideoSeekTo;
        var component = (VideoSeekToComponent)CreateComponent(index, typeof(VideoSeekToComponent));
        component.Time = newTime;
        ReplaceComponent(index, component);
    }

    public void RemoveVideoSeekTo() {
        RemoveComponent(BattleComponentsLookup.VideoSeekTo);
    }
}

public sealed partial class BattleEntity {

    public ViewComponent view { get { return (ViewComponent)GetComponent(BattleComponentsLookup.View); } }
    /// <summary>
    /// Check before reading view; the getter throws when it is absent.
    /// </summary>
    public bool hasView { get { return HasComponent(BattleComponentsLookup.View); } }

    /// <summary>
    /// Holds a reference to the GameObject; this method does not create, copy or activate it.
    /// </summary>
    public void AddView(GameObject newGameObject) {
        var index = BattleComponentsLookup.View;
        var component = (ViewComponent)CreateComponent(index, typeof(ViewComponent));
        component.gameObject = newGameObject;
        AddComponent(index, component);
    }

    /// <summary>
    /// Points the entity at a new GameObject; the previous one is only dropped from the component,
    /// not touched here.
    /// </summary>
    public void ReplaceView(GameObject newGameObject) {
        var index = BattleComponentsLookup.View;
        var component = (ViewComponent)CreateComponent(index, typeof(ViewComponent));
        component.gameObject = newGameObject;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches the view component; this method does nothing to the GameObject itself.
    /// </summary>
    public void RemoveView() {
        RemoveComponent(BattleComponentsLookup.View);
    }
}
