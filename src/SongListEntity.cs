/// <summary>
/// Typed accessors over an Entitas entity in the SongList context; each one reads or writes a
/// single slot from SongListComponentsLookup. Flag components (isDestroyed and the isSongListType
/// properties) are set through bool properties. Setting true adds a pooled or shared static
/// instance, setting false removes it, and setting the current value does nothing. Data components
/// have Add, Replace and Remove methods that fill a component obtained through CreateComponent. The
/// listener helpers keep one list per entity and drop the component once its last listener is
/// removed.
/// </summary>
public sealed class SongListEntity : Entitas.Entity, IDestroyedEntity {

    /// <summary>
    /// Fallback instance for the Destroyed flag, used when the pool is empty. This one object is
    /// shared by every entity that sets the flag.
    /// </summary>
    static readonly DestroyedComponent destroyedComponent = new DestroyedComponent();

    public bool isDestroyed {
        get => HasComponent(SongListComponentsLookup.Destroyed);
        set {
            // This guard keeps a repeated set from calling AddComponent on a flag that is already
            // present, or RemoveComponent on one that is absent; Entitas rejects both.
            if (value != isDestroyed) {
                var index = SongListComponentsLookup.Destroyed;
                if (value) {
                    // Reuses a component that an earlier removal returned to this index's pool,
                    // and falls back to the shared instance only when the pool is empty.
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : destroyedComponent;

                    AddComponent(index, component);
                } else {
                    // Removal raises the entity's component-removed event, so groups on Destroyed,
                    // such as the cleanup system's, drop this entity.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Check hasSongListCellType first, because reading an absent component makes Entitas throw.
    /// </summary>
    public SongListCellTypeComponent songListCellType { get { return (SongListCellTypeComponent)GetComponent(SongListComponentsLookup.SongListCellType); } }
    public bool hasSongListCellType { get { return HasComponent(SongListComponentsLookup.SongListCellType); } }

    /// <summary>
    /// CreateComponent may return a pooled instance, so both fields are set every time.
    /// AddComponent fails if the entity already holds this component; use Replace in that case.
    /// </summary>
    public void AddSongListCellType(CellType newCellType, int newLevel) {
        var index = SongListComponentsLookup.SongListCellType;
        var component = (SongListCellTypeComponent)CreateComponent(index, typeof(SongListCellTypeComponent));
        component.cellType = newCellType;
        component.level = newLevel;
        AddComponent(index, component);
    }

    /// <summary>
    /// Fills a component the same way Add does, but ReplaceComponent also works when the component
    /// is absent (it adds it). Otherwise it swaps in the new instance and pools the old one.
    /// </summary>
    public void ReplaceSongListCellType(CellType newCellType, int newLevel) {
        var index = SongListComponentsLookup.SongListCellType;
        var component = (SongListCellTypeComponent)CreateComponent(index, typeof(SongListCellTypeComponent));
        component.cellType = newCellType;
        component.level = newLevel;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Fails if the component is absent. The removed instance goes back to the pool for reuse.
    /// </summary>
    public void RemoveSongListCellType() {
        RemoveComponent(SongListComponentsLookup.SongListCellType);
    }

    public SongListDestroyedListenerComponent songListDestroyedListener { get { return (SongListDestroyedListenerComponent)GetComponent(SongListComponentsLookup.SongListDestroyedListener); } }
    public bool hasSongListDestroyedListener { get { return HasComponent(SongListComponentsLookup.SongListDestroyedListener); } }

    /// <summary>
    /// Stores the given list itself, not a copy, so later edits made through the single-listener
    /// helpers show on this component.
    /// </summary>
    public void AddSongListDestroyedListener(System.Collections.Generic.List<ISongListDestroyedListener> newValue) {
        var index = SongListComponentsLookup.SongListDestroyedListener;
        var component = (SongListDestroyedListenerComponent)CreateComponent(index, typeof(SongListDestroyedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// A new component instance wraps the list on each call, and the replaced one returns to the
    /// pool.
    /// </summary>
    public void ReplaceSongListDestroyedListener(System.Collections.Generic.List<ISongListDestroyedListener> newValue) {
        var index = SongListComponentsLookup.SongListDestroyedListener;
        var component = (SongListDestroyedListenerComponent)CreateComponent(index, typeof(SongListDestroyedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSongListDestroyedListener() {
        RemoveComponent(SongListComponentsLookup.SongListDestroyedListener);
    }

    /// <summary>
    /// Adds one listener. It reuses the existing list when the component is present, or starts a
    /// new one otherwise, then calls Replace so replace events fire with the same list. Duplicates
    /// are not checked, so adding the same listener twice stores it twice.
    /// </summary>
    public void AddSongListDestroyedListener(ISongListDestroyedListener value) {
        var list = hasSongListDestroyedListener
            ? songListDestroyedListener.value
            : new System.Collections.Generic.List<ISongListDestroyedListener>();
        list.Add(value);
        ReplaceSongListDestroyedListener(list);
    }

    /// <summary>
    /// The component must be present, since songListDestroyedListener is read first. List.Remove
    /// drops only the first match and ignores a listener that is not there. Example: with two
    /// listeners, removing one leaves Count at 1 and the component is replaced. Removing the second
    /// leaves Count at 0 and the component is removed, unless removeComponentWhenEmpty is false,
    /// which keeps an empty list.
    /// </summary>
    public void RemoveSongListDestroyedListener(ISongListDestroyedListener value, bool removeComponentWhenEmpty = true) {
        var list = songListDestroyedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveSongListDestroyedListener();
        } else {
            ReplaceSongListDestroyedListener(list);
        }
    }

    /// <summary>
    /// Check hasSongListItem first, because reading an absent component makes Entitas throw.
    /// </summary>
    public SongListItemComponent songListItem { get { return (SongListItemComponent)GetComponent(SongListComponentsLookup.SongListItem); } }
    public bool hasSongListItem { get { return HasComponent(SongListComponentsLookup.SongListItem); } }

    /// <summary>
    /// The local named index is the lookup slot (3). The item's own position is newIndex, stored in
    /// component.index. The songs array is stored by reference, as passed.
    /// </summary>
    public void AddSongListItem(int newIndex, int newPrice, int newUnlockStars, int[] newSongs, bool newIsvip) {
        var index = SongListComponentsLookup.SongListItem;
        var component = (SongListItemComponent)CreateComponent(index, typeof(SongListItemComponent));
        component.index = newIndex;
        component.price = newPrice;
        component.unlockStars = newUnlockStars;
        component.songs = newSongs;
        component.isvip = newIsvip;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites all five fields on a fresh or pooled instance, so no value from a previous item
    /// carries over.
    /// </summary>
    public void ReplaceSongListItem(int newIndex, int newPrice, int newUnlockStars, int[] newSongs, bool newIsvip) {
        var index = SongListComponentsLookup.SongListItem;
        var component = (SongListItemComponent)CreateComponent(index, typeof(SongListItemComponent));
        component.index = newIndex;
        component.price = newPrice;
        component.unlockStars = newUnlockStars;
        component.songs = newSongs;
        component.isvip = newIsvip;
        ReplaceComponent(index, component);
    }

    public void RemoveSongListItem() {
        RemoveComponent(SongListComponentsLookup.SongListItem);
    }

    /// <summary>
    /// Shared fallback instance for the SongListTypeAll flag, used when that index's pool is empty.
    /// </summary>
    static readonly SongListTypeAllComponent songListTypeAllComponent = new SongListTypeAllComponent();

    /// <summary>
    /// Index 4. It uses the same guarded, pool-first add and remove as isDestroyed.
    /// </summary>
    public bool isSongListTypeAll {
        get { return HasComponent(SongListComponentsLookup.SongListTypeAll); }
        set {
            if (value != isSongListTypeAll) {
                var index = SongListComponentsLookup.SongListTypeAll;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : songListTypeAllComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Shared fallback instance for the SongListTypeClassical flag.
    /// </summary>
    static readonly SongListTypeClassicalComponent songListTypeClassicalComponent = new SongListTypeClassicalComponent();

    /// <summary>
    /// Index 5. The type flags are independent slots, so nothing here stops one entity from holding
    /// several at once.
    /// </summary>
    public bool isSongListTypeClassical {
        get { return HasComponent(SongListComponentsLookup.SongListTypeClassical); }
        set {
            if (value != isSongListTypeClassical) {
                var index = SongListComponentsLookup.SongListTypeClassical;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : songListTypeClassicalComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Shared fallback instance for the SongListTypeCollection flag.
    /// </summary>
    static readonly SongListTypeCollectionComponent songListTypeCollectionComponent = new SongListTypeCollectionComponent();

    /// <summary>
    /// Index 6. Setting the value it already has is a no-op.
    /// </summary>
    public bool isSongListTypeCollection {
        get { return HasComponent(SongListComponentsLookup.SongListTypeCollection); }
        set {
            if (value != isSongListTypeCollection) {
                var index = SongListComponentsLookup.SongListTypeCollection;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : songListTypeCollectionComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Shared fallback instance for the SongListTypeLevel flag.
    /// </summary>
    static readonly SongListTypeLevelComponent songListTypeLevelComponent = new SongListTypeLevelComponent();

    /// <summary>
    /// Index 7. It is the same pattern as the other flags, with a pool-first add and a guarded
    /// remove.
    /// </summary>
    public bool isSongListTypeLevel {
        get { return HasComponent(SongListComponentsLookup.SongListTypeLevel); }
        set {
            if (value != isSongListTypeLevel) {
                var index = SongListComponentsLookup.SongListTypeLevel;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : songListTypeLevelComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Shared fallback instance for the SongListTypePaid flag.
    /// </summary>
    static readonly SongListTypePaidComponent songListTypePaidComponent = new SongListTypePaidComponent();

    /// <summary>
    /// Index 8, the last slot. Its removal returns the instance to the pool.
    /// </summary>
    public bool isSongListTypePaid {
        get { return HasComponent(SongListComponentsLookup.SongListTypePaid); }
        set {
            if (value != isSongListTypePaid) {
                var index = SongListComponentsLookup.SongListTypePaid;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                            ? componentPool.Pop()
                            : songListTypePaidComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}
