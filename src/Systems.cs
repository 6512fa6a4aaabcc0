/*
 * Turns component changes in the battle, userState, userInfo, billing, config and game contexts
 * into listener callbacks. Each class is an Entitas reactive system. GetTrigger names the
 * component addition or removal to collect, Filter drops collected entities whose state no longer
 * matches when the system runs, and Execute calls the listeners. Classes that hold a listener
 * group tell listener entities anywhere in their context about a change on any entity; the others
 * tell only the listeners stored on the changed entity itself. Each system copies a listener list
 * into a reused buffer before calling it, so callbacks may edit the stored list.
 */
using System.Collections.Generic;
using Entitas;

//------------------------------------------------------
//----------------------AnyStars gen--------------------
//------------------------------------------------------

public sealed class AnyStarsEventSystem : ReactiveSystem<BattleEntity> {

    /// <summary>
    /// Every entity in the battle context that holds an AnyStarsListener component. The context
    /// keeps the group current, so listener entities created or removed after construction are seen
    /// by later Execute calls.
    /// </summary>
    readonly Entitas.IGroup<BattleEntity> _listeners;
    /// <summary>
    /// Reused as the target of GetEntities, so each pass over the listener group fills the same
    /// list instead of allocating a new one.
    /// </summary>
    readonly List<BattleEntity> _entityBuffer;
    /// <summary>
    /// Holds a copy of one listener entity's listener list while its listeners are called.
    /// Iterating the copy lets a callback add or remove listeners on the stored list without
    /// breaking the foreach; such edits take effect on the next notification.
    /// </summary>
    readonly List<IAnyStarsListener> _listenerBuffer;

    /// <summary>
    /// Passing the battle context to the base constructor makes the collector from GetTrigger watch
    /// that context.
    /// </summary>
    public AnyStarsEventSystem(Contexts contexts) : base(contexts.battle) {
        _listeners = contexts.battle.GetGroup(BattleMatcher.AnyStarsListener);
        _entityBuffer = new List<BattleEntity>();
        _listenerBuffer = new List<IAnyStarsListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        // Collects an entity when a Stars component is added to it; the entity stays collected
        // until the next Execute.
        return context.CreateCollector(BattleMatcher.Stars.Added());
    }

    /// <summary>
    /// Runs when the system executes, not at the moment the component is added. An entity whose
    /// Stars was removed again in between is dropped, so the e.stars read in Execute never hits a
    /// missing component.
    /// </summary>
    protected override bool Filter(BattleEntity entity) {
        return entity.hasStars;
    }

    /// <summary>
    /// For each changed entity, every listener on every listener entity is called with that entity
    /// and its stars value. Example: 2 entities gained Stars and 3 listener entities each hold 2
    /// listeners, which gives 2 × 3 × 2 = 12 calls, grouped by changed entity.
    /// </summary>
    protected override void Execute(List<BattleEntity> entities) {
        foreach (var e in entities) {
            // Read once per changed entity before any listener runs, so all listeners for this
            // entity receive the value found at Execute time.
            var component = e.stars;
            // The group is queried again for every changed entity, so a listener entity added by a
            // callback for an earlier entity is also told about the later ones.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // Cleared before each listener entity, otherwise the previous entity's listeners
                // would be called a second time.
                _listenerBuffer.Clear();
                // The list stored on the listener component must not be null, because
                // List.AddRange throws on a null argument.
                _listenerBuffer.AddRange(listenerEntity.anyStarsListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyStars(e, component.value);
                }
            }
        }
    }
}
//------------------------------------------------------
//------------------AnyTotalPlayTimes gen---------------
//------------------------------------------------------

public sealed class AnyTotalPlayTimesEventSystem : ReactiveSystem<UserStateEntity> {

    /// <summary>
    /// Same structure as the Stars system, but over the userState context: the listener entities
    /// here are userState entities that hold AnyTotalPlayTimesListener.
    /// </summary>
    readonly Entitas.IGroup<UserStateEntity> _listeners;
    readonly List<UserStateEntity> _entityBuffer;
    readonly List<IAnyTotalPlayTimesListener> _listenerBuffer;

    /// <summary>
    /// The base constructor gets the userState context, so both the trigger and the listener group
    /// refer to that context.
    /// </summary>
    public AnyTotalPlayTimesEventSystem(Contexts contexts) : base(contexts.userState) {
        _listeners = contexts.userState.GetGroup(UserStateMatcher.AnyTotalPlayTimesListener);
        _entityBuffer = new List<UserStateEntity>();
        _listenerBuffer = new List<IAnyTotalPlayTimesListener>();
    }

    protected override ICollector<UserStateEntity> GetTrigger(IContext<UserStateEntity> context) {
        // Collects a userState entity when TotalPlayTimes is added to it.
        return context.CreateCollector(UserStateMatcher.TotalPlayTimes.Added());
    }

    protected override bool Filter(UserStateEntity entity) {
        // Drops entities that lost TotalPlayTimes again before the system ran, so e.totalPlayTimes
        // below can be read.
        return entity.hasTotalPlayTimes;
    }

    /// <summary>
    /// If no entity holds the listener component, the middle loop never runs and the collected
    /// entities are consumed without any call.
    /// </summary>
    protected override void Execute(List<UserStateEntity> entities) {
        foreach (var e in entities) {
            var component = e.totalPlayTimes;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyTotalPlayTimesListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Listeners receive the changed entity as well as the value, so one listener
                    // can tell apart several entities that carry TotalPlayTimes.
                    listener.OnAnyTotalPlayTimes(e, component.value);
                }
            }
        }
    }
}
//------------------------------------------------------
//------------------AnyTotalStars gen-------------------
//------------------------------------------------------

public sealed class AnyTotalStarsEventSystem : ReactiveSystem<UserStateEntity> {

    /// <summary>
    /// Group of userState entities holding AnyTotalStarsListener; it is separate from the Stars
    /// listeners of the battle context.
    /// </summary>
    readonly Entitas.IGroup<UserStateEntity> _listeners;
    readonly List<UserStateEntity> _entityBuffer;
    readonly List<IAnyTotalStarsListener> _listenerBuffer;

    public AnyTotalStarsEventSystem(Contexts contexts) : base(contexts.userState) {
        _listeners = contexts.userState.GetGroup(UserStateMatcher.AnyTotalStarsListener);
        _entityBuffer = new List<UserStateEntity>();
        _listenerBuffer = new List<IAnyTotalStarsListener>();
    }

    protected override ICollector<UserStateEntity> GetTrigger(IContext<UserStateEntity> context) {
        // Watches TotalStars in the userState context, not the Stars component of the battle
        // context.
        return context.CreateCollector(UserStateMatcher.TotalStars.Added());
    }

    protected override bool Filter(UserStateEntity entity) {
        return entity.hasTotalStars;
    }

    /// <summary>
    /// Uses the same nesting as the other group-based systems. A listener that throws ends this
    /// Execute, so the remaining listeners and later entities are not called in that pass.
    /// </summary>
    protected override void Execute(List<UserStateEntity> entities) {
        foreach (var e in entities) {
            var component = e.totalStars;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyTotalStarsListener.value);
                foreach (var listener in _listenerBuffer) {
                    // The value is read from the component captured before the loops, once for
                    // each changed entity.
                    listener.OnAnyTotalStars(e, component.value);
                }
            }
        }
    }
}
//------------------------------------------------------
//------------------AnyUserAvatar gen-------------------
//------------------------------------------------------

public sealed class AnyUserAvatarEventSystem : ReactiveSystem<UserInfoEntity> {

    /// <summary>
    /// Group of userInfo entities that subscribed to avatar additions through
    /// AnyUserAvatarListener.
    /// </summary>
    readonly Entitas.IGroup<UserInfoEntity> _listeners;
    readonly List<UserInfoEntity> _entityBuffer;
    readonly List<IAnyUserAvatarListener> _listenerBuffer;

    public AnyUserAvatarEventSystem(Contexts contexts) : base(contexts.userInfo) {
        _listeners = contexts.userInfo.GetGroup(UserInfoMatcher.AnyUserAvatarListener);
        _entityBuffer = new List<UserInfoEntity>();
        _listenerBuffer = new List<IAnyUserAvatarListener>();
    }

    protected override ICollector<UserInfoEntity> GetTrigger(IContext<UserInfoEntity> context) {
        // Collects a userInfo entity when UserAvatar is added to it.
        return context.CreateCollector(UserInfoMatcher.UserAvatar.Added());
    }

    protected override bool Filter(UserInfoEntity entity) {
        // Keeps only entities that still hold UserAvatar when the system runs, so e.userAvatar can
        // be read safely.
        return entity.hasUserAvatar;
    }

    protected override void Execute(List<UserInfoEntity> entities) {
        foreach (var e in entities) {
            var component = e.userAvatar;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyUserAvatarListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Passes the component's avatar field; this component has no field named
                    // value.
                    listener.OnAnyUserAvatar(e, component.avatar);
                }
            }
        }
    }
}
//------------------------------------------------------
//-----------------AnyUserAvatarRemoved gen-------------
//------------------------------------------------------

public sealed class AnyUserAvatarRemovedEventSystem : ReactiveSystem<UserInfoEntity> {

    /// <summary>
    /// A separate listener group from the avatar-added system, so a listener entity can follow
    /// additions, removals, or both, independently.
    /// </summary>
    readonly Entitas.IGroup<UserInfoEntity> _listeners;
    readonly List<UserInfoEntity> _entityBuffer;
    readonly List<IAnyUserAvatarRemovedListener> _listenerBuffer;

    public AnyUserAvatarRemovedEventSystem(Contexts contexts) : base(contexts.userInfo) {
        _listeners = contexts.userInfo.GetGroup(UserInfoMatcher.AnyUserAvatarRemovedListener);
        _entityBuffer = new List<UserInfoEntity>();
        _listenerBuffer = new List<IAnyUserAvatarRemovedListener>();
    }

    protected override ICollector<UserInfoEntity> GetTrigger(IContext<UserInfoEntity> context) {
        // Removed() collects an entity when UserAvatar is taken off it, which is the counterpart
        // of the addition trigger used for the same component.
        return context.CreateCollector(UserInfoMatcher.UserAvatar.Removed());
    }

    protected override bool Filter(UserInfoEntity entity) {
        // Inverted check: if the avatar was added back before the system ran, the entity is
        // dropped and no removal is reported.
        return !entity.hasUserAvatar;
    }

    protected override void Execute(List<UserInfoEntity> entities) {
        // No component is read because it no longer exists on the entity, so listeners receive
        // only the entity.
        foreach (var e in entities) {
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyUserAvatarRemovedListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyUserAvatarRemoved(e);
                }
            }
        }
    }
}
//------------------------------------------------------
//------------------AnyUserName gen---------------------
//------------------------------------------------------

public sealed class AnyUserNameEventSystem : ReactiveSystem<UserInfoEntity> {

    /// <summary>
    /// Group of userInfo entities that hold AnyUserNameListener.
    /// </summary>
    readonly Entitas.IGroup<UserInfoEntity> _listeners;
    readonly List<UserInfoEntity> _entityBuffer;
    readonly List<IAnyUserNameListener> _listenerBuffer;

    public AnyUserNameEventSystem(Contexts contexts) : base(contexts.userInfo) {
        _listeners = contexts.userInfo.GetGroup(UserInfoMatcher.AnyUserNameListener);
        _entityBuffer = new List<UserInfoEntity>();
        _listenerBuffer = new List<IAnyUserNameListener>();
    }

    protected override ICollector<UserInfoEntity> GetTrigger(IContext<UserInfoEntity> context) {
        // Collects a userInfo entity when UserName is added to it.
        return context.CreateCollector(UserInfoMatcher.UserName.Added());
    }

    protected override bool Filter(UserInfoEntity entity) {
        // Drops entities whose name was removed again before the system ran.
        return entity.hasUserName;
    }

    protected override void Execute(List<UserInfoEntity> entities) {
        foreach (var e in entities) {
            var component = e.userName;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyUserNameListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Passes the component's name field to each listener.
                    listener.OnAnyUserName(e, component.name);
                }
            }
        }
    }
}
//------------------------------------------------------
//------------------AnyUserNameRemoved gen--------------
//------------------------------------------------------

public sealed class AnyUserNameRemovedEventSystem : ReactiveSystem<UserInfoEntity> {

    /// <summary>
    /// Listener group for name removals; it is kept apart from the name-added listeners.
    /// </summary>
    readonly Entitas.IGroup<UserInfoEntity> _listeners;
    readonly List<UserInfoEntity> _entityBuffer;
    readonly List<IAnyUserNameRemovedListener> _listenerBuffer;

    public AnyUserNameRemovedEventSystem(Contexts contexts) : base(contexts.userInfo) {
        _listeners = contexts.userInfo.GetGroup(UserInfoMatcher.AnyUserNameRemovedListener);
        _entityBuffer = new List<UserInfoEntity>();
        _listenerBuffer = new List<IAnyUserNameRemovedListener>();
    }

    protected override ICollector<UserInfoEntity> GetTrigger(IContext<UserInfoEntity> context) {
        // Collects an entity when UserName is removed from it.
        return context.CreateCollector(UserInfoMatcher.UserName.Removed());
    }

    protected override bool Filter(UserInfoEntity entity) {
        // If a name was added back before Execute, the entity no longer counts as a removal and is
        // skipped.
        return !entity.hasUserName;
    }

    protected override void Execute(List<UserInfoEntity> entities) {
        foreach (var e in entities) {
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyUserNameRemovedListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Only the entity is passed, since the name component is gone.
                    listener.OnAnyUserNameRemoved(e);
                }
            }
        }
    }
}
//------------------------------------------------------
//-------------------AnyVideoLoading gen----------------
//------------------------------------------------------

public sealed class AnyVideoLoadingEventSystem : ReactiveSystem<BattleEntity> {

    /// <summary>
    /// Group of battle entities that hold AnyVideoLoadingListener.
    /// </summary>
    readonly Entitas.IGroup<BattleEntity> _listeners;
    readonly List<BattleEntity> _entityBuffer;
    readonly List<IAnyVideoLoadingListener> _listenerBuffer;

    public AnyVideoLoadingEventSystem(Contexts contexts) : base(contexts.battle) {
        _listeners = contexts.battle.GetGroup(BattleMatcher.AnyVideoLoadingListener);
        _entityBuffer = new List<BattleEntity>();
        _listenerBuffer = new List<IAnyVideoLoadingListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        // VideoLoading is a flag component, so the trigger fires when the flag is set on an
        // entity.
        return context.CreateCollector(BattleMatcher.VideoLoading.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        // Flags are tested with isVideoLoading rather than a has check; an entity whose flag was
        // cleared before the run is dropped.
        return entity.isVideoLoading;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var e in entities) {
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyVideoLoadingListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Only the entity is passed because the flag carries no data.
                    listener.OnAnyVideoLoading(e);
                }
            }
        }
    }
}
//------------------------------------------------------
//------------------AnyVip gen--------------------------
//------------------------------------------------------

public sealed class AnyVipEventSystem : ReactiveSystem<BillingEntity> {

    /// <summary>
    /// Group of billing entities that hold AnyVipListener.
    /// </summary>
    readonly Entitas.IGroup<BillingEntity> _listeners;
    readonly List<BillingEntity> _entityBuffer;
    readonly List<IAnyVipListener> _listenerBuffer;

    public AnyVipEventSystem(Contexts contexts) : base(contexts.billing) {
        _listeners = contexts.billing.GetGroup(BillingMatcher.AnyVipListener);
        _entityBuffer = new List<BillingEntity>();
        _listenerBuffer = new List<IAnyVipListener>();
    }

    protected override ICollector<BillingEntity> GetTrigger(IContext<BillingEntity> context) {
        // Collects a billing entity when its Vip flag is set.
        return context.CreateCollector(BillingMatcher.Vip.Added());
    }

    protected override bool Filter(BillingEntity entity) {
        // Skips entities whose Vip flag was cleared again before the system ran.
        return entity.isVip;
    }

    protected override void Execute(List<BillingEntity> entities) {
        foreach (var e in entities) {
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyVipListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Listeners get only the entity, because Vip is a flag without a value.
                    listener.OnAnyVip(e);
                }
            }
        }
    }
}
//------------------------------------------------------
//------------------AnyVipRemoved gen-------------------
//------------------------------------------------------

public sealed class AnyVipRemovedEventSystem : ReactiveSystem<BillingEntity> {

    /// <summary>
    /// Listener group for Vip removals, separate from the Vip-set listeners.
    /// </summary>
    readonly Entitas.IGroup<BillingEntity> _listeners;
    readonly List<BillingEntity> _entityBuffer;
    readonly List<IAnyVipRemovedListener> _listenerBuffer;

    public AnyVipRemovedEventSystem(Contexts contexts) : base(contexts.billing) {
        _listeners = contexts.billing.GetGroup(BillingMatcher.AnyVipRemovedListener);
        _entityBuffer = new List<BillingEntity>();
        _listenerBuffer = new List<IAnyVipRemovedListener>();
    }

    protected override ICollector<BillingEntity> GetTrigger(IContext<BillingEntity> context) {
        // Collects a billing entity when its Vip flag is cleared.
        return context.CreateCollector(BillingMatcher.Vip.Removed());
    }

    protected override bool Filter(BillingEntity entity) {
        // If the flag was set again before Execute, no removal is reported for that entity.
        return !entity.isVip;
    }

    protected override void Execute(List<BillingEntity> entities) {
        foreach (var e in entities) {
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyVipRemovedListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyVipRemoved(e);
                }
            }
        }
    }
}
//------------------------------------------------------
//---------------------Audio gen------------------------
//------------------------------------------------------

public sealed class AudioEventSystem : ReactiveSystem<BattleEntity> {

    /// <summary>
    /// Only a listener buffer is needed. Listeners are read from the changed entity itself, so this
    /// system has no listener group and no entity buffer.
    /// </summary>
    readonly List<IAudioListener> _listenerBuffer;

    /// <summary>
    /// The collector watches the battle context.
    /// </summary>
    public AudioEventSystem(Contexts contexts) : base(contexts.battle) {
        _listenerBuffer = new List<IAudioListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        // Collects a battle entity when Audio is added to it.
        return context.CreateCollector(BattleMatcher.Audio.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        // Both checks must pass. An entity that gains Audio but holds no AudioListener component
        // is skipped, so only entities that carry their own listeners are notified.
        return entity.hasAudio && entity.hasAudioListener;
    }

    /// <summary>
    /// One call for each listener on each entity. Example: 3 entities gained Audio and each holds 2
    /// listeners, which gives 6 calls; listeners stored on other entities are not called.
    /// </summary>
    protected override void Execute(List<BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.audio;
            _listenerBuffer.Clear();
            // Copying the entity's own list lets a listener unsubscribe itself from the entity
            // during OnAudio.
            _listenerBuffer.AddRange(e.audioListener.value);
            foreach (var listener in _listenerBuffer) {
                // Passes the Audio component's name field.
                listener.OnAudio(e, component.name);
            }
        }
    }
}
//------------------------------------------------------
//------------------AudioPlaying gen--------------------
//------------------------------------------------------

public sealed class AudioPlayingEventSystem : ReactiveSystem<BattleEntity> {

    /// <summary>
    /// Per-entity listeners only; no group is needed.
    /// </summary>
    readonly List<IAudioPlayingListener> _listenerBuffer;

    public AudioPlayingEventSystem(Contexts contexts) : base(contexts.battle) {
        _listenerBuffer = new List<IAudioPlayingListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        // Collects a battle entity when AudioPlaying is added to it.
        return context.CreateCollector(BattleMatcher.AudioPlaying.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        // The entity must still be playing and must hold its own AudioPlayingListener when the
        // system runs.
        return entity.hasAudioPlaying && entity.hasAudioPlayingListener;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.audioPlaying;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.audioPlayingListener.value);
            foreach (var listener in _listenerBuffer) {
                // Passes the component's time field, read once before the listeners are called.
                listener.OnAudioPlaying(e, component.time);
            }
        }
    }
}
//------------------------------------------------------
//----------------AudioPlayingRemoved gen---------------
//------------------------------------------------------

public sealed class AudioPlayingRemovedEventSystem : ReactiveSystem<BattleEntity> {

    /// <summary>
    /// Per-entity listeners for the end of AudioPlaying.
    /// </summary>
    readonly List<IAudioPlayingRemovedListener> _listenerBuffer;

    public AudioPlayingRemovedEventSystem(Contexts contexts) : base(contexts.battle) {
        _listenerBuffer = new List<IAudioPlayingRemovedListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        // Collects an entity when AudioPlaying is removed from it.
        return context.CreateCollector(BattleMatcher.AudioPlaying.Removed());
    }

    protected override bool Filter(BattleEntity entity) {
        // The entity must not be playing again and must still hold its
        // AudioPlayingRemovedListener. If that listener component was also removed before the run,
        // nobody is told.
        return !entity.hasAudioPlaying && entity.hasAudioPlayingRemovedListener;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var e in entities) {
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.audioPlayingRemovedListener.value);
            foreach (var listener in _listenerBuffer) {
                // Only the entity is passed, since the AudioPlaying component is gone.
                listener.OnAudioPlayingRemoved(e);
            }
        }
    }
}
//------------------------------------------------------
//------------------BattleAnyAsset gen------------------
//------------------------------------------------------

public sealed class BattleAnyAssetEventSystem : ReactiveSystem<BattleEntity> {

    /// <summary>
    /// Group of battle entities that hold BattleAnyAssetListener.
    /// </summary>
    readonly Entitas.IGroup<BattleEntity> _listeners;
    readonly List<BattleEntity> _entityBuffer;
    readonly List<IBattleAnyAssetListener> _listenerBuffer;

    public BattleAnyAssetEventSystem(Contexts contexts) : base(contexts.battle) {
        _listeners = contexts.battle.GetGroup(BattleMatcher.BattleAnyAssetListener);
        _entityBuffer = new List<BattleEntity>();
        _listenerBuffer = new List<IBattleAnyAssetListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        // Watches Asset in the battle context. GameAnyAssetEventSystem below watches the component
        // of the same name in the game context through its own listener component.
        return context.CreateCollector(BattleMatcher.Asset.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        // Drops entities that lost Asset again before the system ran.
        return entity.hasAsset;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.asset;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.battleAnyAssetListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Calls OnAnyAsset, the same method name the game-context system uses, but on
                    // the battle listener interface, with the component's name field.
                    listener.OnAnyAsset(e, component.name);
                }
            }
        }
    }
}
//------------------------------------------------------
//---------------BattleDestroyed gen--------------------
//------------------------------------------------------

public sealed class BattleDestroyedEventSystem : ReactiveSystem<BattleEntity> {

    /// <summary>
    /// Per-entity listeners; a battle entity is told about its own Destroyed flag.
    /// </summary>
    readonly List<IBattleDestroyedListener> _listenerBuffer;

    public BattleDestroyedEventSystem(Contexts contexts) : base(contexts.battle) {
        _listenerBuffer = new List<IBattleDestroyedListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        // Collects a battle entity when its Destroyed flag is set.
        return context.CreateCollector(BattleMatcher.Destroyed.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        // The flag must still be set and the entity must hold its own BattleDestroyedListener;
        // entities without one are skipped.
        return entity.isDestroyed && entity.hasBattleDestroyedListener;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var e in entities) {
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.battleDestroyedListener.value);
            foreach (var listener in _listenerBuffer) {
                // Only the entity is passed, because Destroyed is a flag.
                listener.OnDestroyed(e);
            }
        }
    }
}
//------------------------------------------------------
//------------------BattlePosition gen------------------
//------------------------------------------------------

public sealed class BattlePositionEventSystem : ReactiveSystem<BattleEntity> {

    readonly List<IBattlePositionListener> _listenerBuffer;

    public BattlePositionEventSystem(Contexts contexts) : base(contexts.battle) {
        _listenerBuffer = new List<IBattlePositionListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.Position.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.hasPosition && entity.hasBattlePositionListener;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.position;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.battlePositionListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnPosition(e, component.value);
            }
        }
    }
}
//------------------------------------------------------
//-----------------BillingDestroyed gen-----------------
//------------------------------------------------------

public sealed class BillingDestroyedEventSystem : ReactiveSystem<BillingEntity> {

    /// <summary>
    /// Per-entity listeners for the Destroyed flag in the billing context.
    /// </summary>
    readonly List<IBillingDestroyedListener> _listenerBuffer;

    public BillingDestroyedEventSystem(Contexts contexts) : base(contexts.billing) {
        _listenerBuffer = new List<IBillingDestroyedListener>();
    }

    protected override ICollector<BillingEntity> GetTrigger(IContext<BillingEntity> context) {
        // Collects a billing entity when its Destroyed flag is set.
        return context.CreateCollector(BillingMatcher.Destroyed.Added());
    }

    protected override bool Filter(BillingEntity entity) {
        // Requires both the flag and a BillingDestroyedListener on the same entity.
        return entity.isDestroyed && entity.hasBillingDestroyedListener;
    }

    protected override void Execute(List<BillingEntity> entities) {
        foreach (var e in entities) {
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.billingDestroyedListener.value);
            foreach (var listener in _listenerBuffer) {
                // Each listener on the entity's own list is called once with that entity.
                listener.OnDestroyed(e);
            }
        }
    }
}
//------------------------------------------------------
//------------------ConfigDestroyed gen-----------------
//------------------------------------------------------

public sealed class ConfigDestroyedEventSystem : ReactiveSystem<ConfigEntity> {

    /// <summary>
    /// Per-entity listeners for the Destroyed flag in the config context.
    /// </summary>
    readonly List<IConfigDestroyedListener> _listenerBuffer;

    public ConfigDestroyedEventSystem(Contexts contexts) : base(contexts.config) {
        _listenerBuffer = new List<IConfigDestroyedListener>();
    }

    protected override ICollector<ConfigEntity> GetTrigger(IContext<ConfigEntity> context) {
        // Collects a config entity when its Destroyed flag is set.
        return context.CreateCollector(ConfigMatcher.Destroyed.Added());
    }

    protected override bool Filter(ConfigEntity entity) {
        // Requires both the flag and a ConfigDestroyedListener on the same entity when the system
        // runs.
        return entity.isDestroyed && entity.hasConfigDestroyedListener;
    }

    protected override void Execute(List<ConfigEntity> entities) {
        foreach (var e in entities) {
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.configDestroyedListener.value);
            foreach (var listener in _listenerBuffer) {
                // Called from the copy of the entity's list, so a listener may remove itself here.
                listener.OnDestroyed(e);
            }
        }
    }
}
//------------------------------------------------------
//-------------------GameAnyAsset gen-------------------
//------------------------------------------------------

public sealed class GameAnyAssetEventSystem : ReactiveSystem<GameEntity> {

    /// <summary>
    /// Group of game entities that hold GameAnyAssetListener; battle-context asset listeners are
    /// not in it.
    /// </summary>
    readonly Entitas.IGroup<GameEntity> _listeners;
    readonly List<GameEntity> _entityBuffer;
    readonly List<IGameAnyAssetListener> _listenerBuffer;

    public GameAnyAssetEventSystem(Contexts contexts) : base(contexts.game) {
        _listeners = contexts.game.GetGroup(GameMatcher.GameAnyAssetListener);
        _entityBuffer = new List<GameEntity>();
        _listenerBuffer = new List<IGameAnyAssetListener>();
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        // Collects a game entity when Asset is added to it.
        return context.CreateCollector(GameMatcher.Asset.Added());
    }

    protected override bool Filter(GameEntity entity) {
        // Keeps only entities that still hold Asset when the system runs.
        return entity.hasAsset;
    }

    protected override void Execute(List<GameEntity> entities) {
        foreach (var e in entities) {
            var component = e.asset;
            // The group is queried again for each changed entity, so listener entities added
            // during earlier callbacks are included.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.gameAnyAssetListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Each listener receives the changed game entity and the Asset component's
                    // name field.
                    listener.OnAnyAsset(e, component.name);
                }
            }
        }
    }
}
