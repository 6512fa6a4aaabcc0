/// <summary>
/// Holds the Ui entities and treats the context as having at most one entity for each of several
/// components: the current language, coin and star fly data, new-song data, coin and energy refresh
/// values, and the RefreshCollectionList and UIRoot flags. Each slot is looked up again by its
/// component on every access, so nothing is cached. Set creates the entity and throws if one
/// exists, Replace updates it or falls back to Set, and Remove destroys it. The two flags use a
/// bool property whose setter creates or destroys the entity.
/// </summary>
public sealed class UiContext : Entitas.Context<UiEntity> {
    /// <summary>
    /// GetSingleEntity returns null when no entity has CurrentLang and throws if more than one
    /// does; the has property below relies on that null.
    /// </summary>
    public UiEntity currentLangEntity { get { return GetGroup(UiMatcher.CurrentLang).GetSingleEntity(); } }
    /// <summary>
    /// Dereferences the entity without a check, so call it only when hasCurrentLang is true,
    /// otherwise it throws a NullReferenceException.
    /// </summary>
    public CurrentLangComponent currentLang { get { return currentLangEntity.currentLang; } }
    public bool hasCurrentLang { get { return currentLangEntity != null; } }

    public UiEntity SetCurrentLang(string newLang) {
        // Refuses a second entity so the single-entity lookup never finds two; the message sends
        // callers to ReplaceCurrentLang.
        if (hasCurrentLang) {
            throw new Entitas.EntitasException("Could not set CurrentLang!\n" + this + " already has an entity with CurrentLangComponent!",
                "You should check if the context already has a currentLangEntity before setting it or use context.ReplaceCurrentLang().");
        }
        var entity = CreateEntity();
        entity.AddCurrentLang(newLang);
        return entity;
    }

    /// <summary>
    /// Works whether or not the slot exists: with none it goes through SetCurrentLang, otherwise it
    /// swaps the component on the existing entity, so it never hits the duplicate error.
    /// </summary>
    public void ReplaceCurrentLang(string newLang) {
        var entity = currentLangEntity;
        if (entity == null) {
            entity = SetCurrentLang(newLang);
        } else {
            entity.ReplaceCurrentLang(newLang);
        }
    }

    public void RemoveCurrentLang() {
        // Destroys the whole entity, not only the component; with no entity the lookup is null and
        // this throws, so check hasCurrentLang first.
        currentLangEntity.Destroy();
    }

    public UiEntity flyCoinsEntity { get { return GetGroup(UiMatcher.FlyCoins).GetSingleEntity(); } }
    public FlyCoinsComponent flyCoins { get { return flyCoinsEntity.flyCoins; } }
    public bool hasFlyCoins { get { return flyCoinsEntity != null; } }

    /// <summary>
    /// Both values go into one FlyCoins component, under the same one-entity rule as the language
    /// slot.
    /// </summary>
    public UiEntity SetFlyCoins(int newOriCoins, bool newPlayAnim) {
        if (hasFlyCoins) {
            throw new Entitas.EntitasException("Could not set FlyCoins!\n" + this + " already has an entity with FlyCoinsComponent!",
                "You should check if the context already has a flyCoinsEntity before setting it or use context.ReplaceFlyCoins().");
        }
        var entity = CreateEntity();
        entity.AddFlyCoins(newOriCoins, newPlayAnim);
        return entity;
    }

    /// <summary>
    /// For example, calling ReplaceFlyCoins(10, true) twice creates the entity on the first call
    /// and replaces its values on the second.
    /// </summary>
    public void ReplaceFlyCoins(int newOriCoins, bool newPlayAnim) {
        var entity = flyCoinsEntity;
        if (entity == null) {
            entity = SetFlyCoins(newOriCoins, newPlayAnim);
        } else {
            entity.ReplaceFlyCoins(newOriCoins, newPlayAnim);
        }
    }

    public void RemoveFlyCoins() {
        flyCoinsEntity.Destroy();
    }

    public UiEntity flyStarsEntity { get { return GetGroup(UiMatcher.FlyStars).GetSingleEntity(); } }
    public FlyStarsComponent flyStars { get { return flyStarsEntity.flyStars; } }
    public bool hasFlyStars { get { return flyStarsEntity != null; } }

    /// <summary>
    /// Stars follow the coin slot exactly, with oriStars in place of oriCoins.
    /// </summary>
    public UiEntity SetFlyStars(int newOriStars, bool newPlayAnim) {
        if (hasFlyStars) {
            throw new Entitas.EntitasException("Could not set FlyStars!\n" + this + " already has an entity with FlyStarsComponent!",
                "You should check if the context already has a flyStarsEntity before setting it or use context.ReplaceFlyStars().");
        }
        var entity = CreateEntity();
        entity.AddFlyStars(newOriStars, newPlayAnim);
        return entity;
    }

    public void ReplaceFlyStars(int newOriStars, bool newPlayAnim) {
        var entity = flyStarsEntity;
        if (entity == null) {
            entity = SetFlyStars(newOriStars, newPlayAnim);
        } else {
            entity.ReplaceFlyStars(newOriStars, newPlayAnim);
        }
    }

    public void RemoveFlyStars() {
        flyStarsEntity.Destroy();
    }

    public UiEntity newSongsEntity { get { return GetGroup(UiMatcher.NewSongs).GetSingleEntity(); } }
    public NewSongsComponent newSongs { get { return newSongsEntity.newSongs; } }
    public bool hasNewSongs { get { return newSongsEntity != null; } }

    /// <summary>
    /// The list is passed on to AddNewSongs along with the two counts; a null or empty list is not
    /// checked here.
    /// </summary>
    public UiEntity SetNewSongs(System.Collections.Generic.List<int> newSongIndexs, int newOriStarCount, int newNowStarCount) {
        if (hasNewSongs) {
            throw new Entitas.EntitasException("Could not set NewSongs!\n" + this + " already has an entity with NewSongsComponent!",
                "You should check if the context already has a newSongsEntity before setting it or use context.ReplaceNewSongs().");
        }
        var entity = CreateEntity();
        entity.AddNewSongs(newSongIndexs, newOriStarCount, newNowStarCount);
        return entity;
    }

    public void ReplaceNewSongs(System.Collections.Generic.List<int> newSongIndexs, int newOriStarCount, int newNowStarCount) {
        var entity = newSongsEntity;
        if (entity == null) {
            entity = SetNewSongs(newSongIndexs, newOriStarCount, newNowStarCount);
        } else {
            entity.ReplaceNewSongs(newSongIndexs, newOriStarCount, newNowStarCount);
        }
    }

    /// <summary>
    /// Throws when no NewSongs entity exists, since the lookup then returns null.
    /// </summary>
    public void RemoveNewSongs() {
        newSongsEntity.Destroy();
    }

    public UiEntity refreshCoinEntity { get { return GetGroup(UiMatcher.RefreshCoin).GetSingleEntity(); } }
    public RefreshCoinComponent refreshCoin { get { return refreshCoinEntity.refreshCoin; } }
    public bool hasRefreshCoin { get { return refreshCoinEntity != null; } }

    /// <summary>
    /// RefreshCoin carries a bool, so setting false still creates the entity; whether the slot
    /// exists and its value are separate.
    /// </summary>
    public UiEntity SetRefreshCoin(bool newValue) {
        if (hasRefreshCoin) {
            throw new Entitas.EntitasException("Could not set RefreshCoin!\n" + this + " already has an entity with RefreshCoinComponent!",
                "You should check if the context already has a refreshCoinEntity before setting it or use context.ReplaceRefreshCoin().");
        }
        var entity = CreateEntity();
        entity.AddRefreshCoin(newValue);
        return entity;
    }

    public void ReplaceRefreshCoin(bool newValue) {
        var entity = refreshCoinEntity;
        if (entity == null) {
            entity = SetRefreshCoin(newValue);
        } else {
            entity.ReplaceRefreshCoin(newValue);
        }
    }

    public void RemoveRefreshCoin() {
        refreshCoinEntity.Destroy();
    }

    public UiEntity refreshCollectionListEntity { get { return GetGroup(UiMatcher.RefreshCollectionList).GetSingleEntity(); } }
    /// <summary>
    /// Whether the flag entity exists is the value itself, so reading it is a null check on the
    /// lookup.
    /// </summary>
    public bool isRefreshCollectionList {
        get { return refreshCollectionListEntity != null; }
        set {
            var entity = refreshCollectionListEntity;
            // Acts only when the requested state differs from the current one; setting true while
            // an entity exists, or false while none does, changes nothing, so the flag never
            // duplicates.
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isRefreshCollectionList = true;
                } else {
                    // Destroys the entity found above, together with any other components it
                    // holds.
                    entity.Destroy();
                }
            }
        }
    }

    public UiEntity refreshEnergyEntity { get { return GetGroup(UiMatcher.RefreshEnergy).GetSingleEntity(); } }
    public RefreshEnergyComponent refreshEnergy { get { return refreshEnergyEntity.refreshEnergy; } }
    public bool hasRefreshEnergy { get { return refreshEnergyEntity != null; } }

    /// <summary>
    /// Energy works like the coin refresh slot: a bool payload and at most one entity.
    /// </summary>
    public UiEntity SetRefreshEnergy(bool newValue) {
        if (hasRefreshEnergy) {
            throw new Entitas.EntitasException("Could not set RefreshEnergy!\n" + this + " already has an entity with RefreshEnergyComponent!",
                "You should check if the context already has a refreshEnergyEntity before setting it or use context.ReplaceRefreshEnergy().");
        }
        var entity = CreateEntity();
        entity.AddRefreshEnergy(newValue);
        return entity;
    }

    public void ReplaceRefreshEnergy(bool newValue) {
        var entity = refreshEnergyEntity;
        if (entity == null) {
            entity = SetRefreshEnergy(newValue);
        } else {
            entity.ReplaceRefreshEnergy(newValue);
        }
    }

    public void RemoveRefreshEnergy() {
        refreshEnergyEntity.Destroy();
    }

    public UiEntity uIRootEntity { get { return GetGroup(UiMatcher.UIRoot).GetSingleEntity(); } }
    /// <summary>
    /// Follows the same toggle rules as isRefreshCollectionList, applied to the UIRoot flag.
    /// </summary>
    public bool isUIRoot {
        get { return uIRootEntity != null; }
        set {
            var entity = uIRootEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isUIRoot = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    /// <summary>
    /// Passes Entitas the component count and the first creation index, then the context name and
    /// component lookup tables, a SafeAERC reference counter for each entity, and a factory for new
    /// UiEntity objects.
    /// </summary>
    public UiContext() : base(37,
              0,
              new Entitas.ContextInfo(
                      "Ui",
                      UiComponentsLookup.componentNames,
                      UiComponentsLookup.componentTypes
                  ),
              entity => new Entitas.SafeAERC(entity),
              () => new UiEntity()) {
    }
}
