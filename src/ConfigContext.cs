/*
 * Keeps each game configuration value as a single component held by its own entity in the Config
 * context, and gives typed access to it. Every value gets the same group of members. The entity
 * property finds the holder through a cached matcher group, and the component property and
 * has-flag read through it. Set creates the holder and refuses a second one. Replace updates the
 * value in place or falls back to Set, and Remove destroys the holder. Check the has-flag before
 * reading or removing, because those members use the entity without a null check.
 */
using Entitas;
using System.Collections.Generic;
using Sources.Models.Config;

/// <summary>
/// Entitas context whose entities are ConfigEntity. The members below treat it as a store of
/// one-of-a-kind values, each found by querying for its component type.
/// </summary>
public sealed class ConfigContext : Context<ConfigEntity> {

    /// <summary>
    /// Returns the one entity matching the AddCoinByWatchAd matcher, or null when no entity has
    /// that component. GetSingleEntity throws if the group holds more than one. So if a second
    /// holder is added outside SetAddCoinByWatchAd, every member of this group of members fails.
    /// </summary>
    public ConfigEntity addCoinByWatchAdEntity {
        get {
            // GetGroup returns the context's cached group for an equal matcher. Repeated calls
            // therefore reuse one group that is kept current as components change, instead of
            // scanning all entities.
            return this.GetGroup(ConfigMatcher.AddCoinByWatchAd).GetSingleEntity();
        }
    }

    /// <summary>
    /// Reads through the entity property with no null check. With no holder this throws
    /// NullReferenceException, so test hasAddCoinByWatchAd first.
    /// </summary>
    public AddCoinByWatchAdComponent addCoinByWatchAd { 
        get {
            return addCoinByWatchAdEntity.addCoinByWatchAd;
        }
    }
    
    /// <summary>
    /// True exactly when the single-entity lookup finds a holder. The group lookup runs again on
    /// every read.
    /// </summary>
    public bool hasAddCoinByWatchAd { 
        get { 
            return addCoinByWatchAdEntity != null;
        }
    }

    /// <summary>
    /// Creates a new entity holding only this component, with the given list as its value. It
    /// returns that entity so the caller can add more to it.
    /// </summary>
    public ConfigEntity SetAddCoinByWatchAd(List<int> newValue) {
        // This guard keeps the value unique. A second Set throws EntitasException, and the message
        // includes this context's ToString text and points to the Replace method. The first value
        // stays in place.
        if (hasAddCoinByWatchAd) {
            throw new EntitasException("Could not set AddCoinByWatchAd!\n" + this + " already has an entity with AddCoinByWatchAdComponent!",
            "You should check if the context already has a addCoinByWatchAdEntity before setting it or use context.ReplaceAddCoinByWatchAd().");
        }

        var entity = CreateEntity();
        entity.AddAddCoinByWatchAd(newValue);

        return entity;
    }

    /// <summary>
    /// Updates or creates. With no holder it delegates to SetAddCoinByWatchAd, whose guard then
    /// passes. Otherwise it replaces the component on the existing entity, so the holder stays the
    /// same entity and no second one appears.
    /// </summary>
    public void ReplaceAddCoinByWatchAd(List<int> newValue) {
        var entity = addCoinByWatchAdEntity;

        if (entity == null) {
            entity = SetAddCoinByWatchAd(newValue);
        } else {
            entity.ReplaceAddCoinByWatchAd(newValue);
        }
    }

    /// <summary>
    /// Destroys the whole holder entity, not just the component, so any other component placed on
    /// that entity goes too. With no holder the entity property is null and this throws
    /// NullReferenceException.
    /// </summary>
    public void RemoveAddCoinByWatchAd() {
        addCoinByWatchAdEntity.Destroy();
    }

    /// <summary>
    /// Same single-entity lookup, keyed on the AddEnergyByWatchAd matcher. Returns null when the
    /// value was never set or has been removed.
    /// </summary>
    public ConfigEntity addEnergyByWatchAdEntity {
        get {
            return this.GetGroup(ConfigMatcher.AddEnergyByWatchAd).GetSingleEntity();
        }
    }

    /// <summary>
    /// Uses the holder directly. Read hasAddEnergyByWatchAd first, or this throws when no holder
    /// exists.
    /// </summary>
    public AddEnergyByWatchAdComponent addEnergyByWatchAd { 
        get {
            return addEnergyByWatchAdEntity.addEnergyByWatchAd;
        }
    }
    
    public bool hasAddEnergyByWatchAd { 
        get { 
            return addEnergyByWatchAdEntity != null;
        }
    }

    /// <summary>
    /// Example: on an empty context, SetAddEnergyByWatchAd(3) creates one entity. Calling
    /// SetAddEnergyByWatchAd(5) afterwards throws EntitasException, and the holder keeps 3.
    /// </summary>
    public ConfigEntity SetAddEnergyByWatchAd(int newValue) {
        if (hasAddEnergyByWatchAd) {
            throw new EntitasException("Could not set AddEnergyByWatchAd!\n" + this + " already has an entity with AddEnergyByWatchAdComponent!",
            "You should check if the context already has a addEnergyByWatchAdEntity before setting it or use context.ReplaceAddEnergyByWatchAd().");
        }

        var entity = CreateEntity();
        entity.AddAddEnergyByWatchAd(newValue);

        return entity;
    }

    /// <summary>
    /// Use this instead of Set when the value may already exist. It never throws for an existing
    /// holder, because it replaces instead of adding.
    /// </summary>
    public void ReplaceAddEnergyByWatchAd(int newValue) {
        var entity = addEnergyByWatchAdEntity;

        if (entity == null) {
            entity = SetAddEnergyByWatchAd(newValue);
        } else {
            entity.ReplaceAddEnergyByWatchAd(newValue);
        }
    }

    /// <summary>
    /// Precondition: an AddEnergyByWatchAd holder exists. Afterwards hasAddEnergyByWatchAd reads
    /// false, and Set may be called again.
    /// </summary>
    public void RemoveAddEnergyByWatchAd() {
        addEnergyByWatchAdEntity.Destroy();
    }

    /// <summary>
    /// Group lookup for AddLifeAdStartIndex. Returns the holder or null, and throws if two entities
    /// carry the component.
    /// </summary>
    public ConfigEntity addLifeAdStartIndexEntity {
        get {
            return this.GetGroup(ConfigMatcher.AddLifeAdStartIndex).GetSingleEntity();
        }
    }

    public AddLifeAdStartIndexComponent addLifeAdStartIndex { 
        get {
            return addLifeAdStartIndexEntity.addLifeAdStartIndex;
        }
    }
    
    public bool hasAddLifeAdStartIndex { 
        get { 
            return addLifeAdStartIndexEntity != null;
        }
    }

    /// <summary>
    /// The has-check runs its own group lookup. This Set is valid only while no entity carries
    /// AddLifeAdStartIndex, including one left from an earlier Set.
    /// </summary>
    public ConfigEntity SetAddLifeAdStartIndex(int newValue) {
        if (hasAddLifeAdStartIndex) {
            throw new EntitasException("Could not set AddLifeAdStartIndex!\n" + this + " already has an entity with AddLifeAdStartIndexComponent!",
            "You should check if the context already has a addLifeAdStartIndexEntity before setting it or use context.ReplaceAddLifeAdStartIndex().");
        }

        var entity = CreateEntity();
        entity.AddAddLifeAdStartIndex(newValue);

        return entity;
    }

    /// <summary>
    /// Example: ReplaceAddLifeAdStartIndex(2) on an empty context finds null and calls Set, which
    /// creates the holder with 2. A later ReplaceAddLifeAdStartIndex(4) finds that holder and swaps
    /// 2 for 4 on the same entity.
    /// </summary>
    public void ReplaceAddLifeAdStartIndex(int newValue) {
        var entity = addLifeAdStartIndexEntity;

        if (entity == null) {
            entity = SetAddLifeAdStartIndex(newValue);
        } else {
            entity.ReplaceAddLifeAdStartIndex(newValue);
        }
    }

    public void RemoveAddLifeAdStartIndex() {
        addLifeAdStartIndexEntity.Destroy();
    }

    /// <summary>
    /// Looks up the AddLifeByWatchAd holder through the shared cached group. Null means the value
    /// is absent.
    /// </summary>
    public ConfigEntity addLifeByWatchAdEntity {
        get {
            return this.GetGroup(ConfigMatcher.AddLifeByWatchAd).GetSingleEntity();
        }
    }

    public AddLifeByWatchAdComponent addLifeByWatchAd { 
        get {
            return addLifeByWatchAdEntity.addLifeByWatchAd;
        }
    }
    
    /// <summary>
    /// Null test on the holder. This is the check to make before reading addLifeByWatchAd or
    /// calling RemoveAddLifeByWatchAd.
    /// </summary>
    public bool hasAddLifeByWatchAd { 
        get { 
            return addLifeByWatchAdEntity != null;
        }
    }

    public ConfigEntity SetAddLifeByWatchAd(int newValue) {
        if (hasAddLifeByWatchAd) {
            throw new EntitasException("Could not set AddLifeByWatchAd!\n" + this + " already has an entity with AddLifeByWatchAdComponent!",
            "You should check if the context already has a addLifeByWatchAdEntity before setting it or use context.ReplaceAddLifeByWatchAd().");
        }

        var entity = CreateEntity();
        entity.AddAddLifeByWatchAd(newValue);

        return entity;
    }

    /// <summary>
    /// Reads the holder once. On the empty path, Set repeats the lookup through
    /// hasAddLifeByWatchAd, so the create branch throws only if a holder appeared in between.
    /// </summary>
    public void ReplaceAddLifeByWatchAd(int newValue) {
        var entity = addLifeByWatchAdEntity;

        if (entity == null) {
            entity = SetAddLifeByWatchAd(newValue);
        } else {
            entity.ReplaceAddLifeByWatchAd(newValue);
        }
    }

    /// <summary>
    /// After this runs, the group no longer contains the entity, so addLifeByWatchAdEntity returns
    /// null and the component property would throw.
    /// </summary>
    public void RemoveAddLifeByWatchAd() {
        addLifeByWatchAdEntity.Destroy();
    }

    /// <summary>
    /// Single-entity lookup for CoinAdMaxTimes. Every other member of this group of members goes
    /// through this property, so they all share its null and more-than-one rules.
    /// </summary>
    public ConfigEntity coinAdMaxTimesEntity {
        get {
            return this.GetGroup(ConfigMatcher.CoinAdMaxTimes).GetSingleEntity();
        }
    }

    public CoinAdMaxTimesComponent coinAdMaxTimes { 
        get {
            return coinAdMaxTimesEntity.coinAdMaxTimes;
        }
    }
    
    public bool hasCoinAdMaxTimes { 
        get { 
            return coinAdMaxTimesEntity != null;
        }
    }

    /// <summary>
    /// Adds CoinAdMaxTimes to a newly created entity. Creation and the add happen before the
    /// return, so the returned entity already matches the group.
    /// </summary>
    public ConfigEntity SetCoinAdMaxTimes(int newValue) {
        if (hasCoinAdMaxTimes) {
            throw new EntitasException("Could not set CoinAdMaxTimes!\n" + this + " already has an entity with CoinAdMaxTimesComponent!",
            "You should check if the context already has a coinAdMaxTimesEntity before setting it or use context.ReplaceCoinAdMaxTimes().");
        }

        var entity = CreateEntity();
        entity.AddCoinAdMaxTimes(newValue);

        return entity;
    }

    /// <summary>
    /// Either path leaves exactly one holder, provided there was at most one before the call.
    /// </summary>
    public void ReplaceCoinAdMaxTimes(int newValue) {
        var entity = coinAdMaxTimesEntity;

        if (entity == null) {
            entity = SetCoinAdMaxTimes(newValue);
        } else {
            entity.ReplaceCoinAdMaxTimes(newValue);
        }
    }

    /// <summary>
    /// Throws NullReferenceException when hasCoinAdMaxTimes is false, because Destroy is called on
    /// the null lookup result.
    /// </summary>
    public void RemoveCoinAdMaxTimes() {
        coinAdMaxTimesEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the CoinAdRecoverTime holder. Returns null on an empty group and throws on more
    /// than one.
    /// </summary>
    public ConfigEntity coinAdRecoverTimeEntity {
        get {
            return this.GetGroup(ConfigMatcher.CoinAdRecoverTime).GetSingleEntity();
        }
    }

    public CoinAdRecoverTimeComponent coinAdRecoverTime { 
        get {
            return coinAdRecoverTimeEntity.coinAdRecoverTime;
        }
    }
    
    public bool hasCoinAdRecoverTime { 
        get { 
            return coinAdRecoverTimeEntity != null;
        }
    }

    /// <summary>
    /// Refuses to run when a CoinAdRecoverTime holder already exists. The int goes unchanged to
    /// AddCoinAdRecoverTime.
    /// </summary>
    public ConfigEntity SetCoinAdRecoverTime(int newValue) {
        if (hasCoinAdRecoverTime) {
            throw new EntitasException("Could not set CoinAdRecoverTime!\n" + this + " already has an entity with CoinAdRecoverTimeComponent!",
            "You should check if the context already has a coinAdRecoverTimeEntity before setting it or use context.ReplaceCoinAdRecoverTime().");
        }

        var entity = CreateEntity();
        entity.AddCoinAdRecoverTime(newValue);

        return entity;
    }

    /// <summary>
    /// Example: with a holder at 60, ReplaceCoinAdRecoverTime(90) replaces the component on that
    /// entity. hasCoinAdRecoverTime stays true and no entity is created.
    /// </summary>
    public void ReplaceCoinAdRecoverTime(int newValue) {
        var entity = coinAdRecoverTimeEntity;

        if (entity == null) {
            entity = SetCoinAdRecoverTime(newValue);
        } else {
            entity.ReplaceCoinAdRecoverTime(newValue);
        }
    }

    public void RemoveCoinAdRecoverTime() {
        coinAdRecoverTimeEntity.Destroy();
    }

    /// <summary>
    /// Finds the DailyCoin holder. It is the only entity this context expects to carry
    /// DailyCoinComponent.
    /// </summary>
    public ConfigEntity dailyCoinEntity {
        get {
            return this.GetGroup(ConfigMatcher.DailyCoin).GetSingleEntity();
        }
    }

    public DailyCoinComponent dailyCoin { 
        get {
            return dailyCoinEntity.dailyCoin;
        }
    }
    
    public bool hasDailyCoin { 
        get { 
            return dailyCoinEntity != null;
        }
    }

    /// <summary>
    /// Throws if hasDailyCoin is already true. A first call with any int, including 0 or a negative
    /// number, creates the holder, because the value itself is not checked.
    /// </summary>
    public ConfigEntity SetDailyCoin(int newValue) {
        if (hasDailyCoin) {
            throw new EntitasException("Could not set DailyCoin!\n" + this + " already has an entity with DailyCoinComponent!",
            "You should check if the context already has a dailyCoinEntity before setting it or use context.ReplaceDailyCoin().");
        }

        var entity = CreateEntity();
        entity.AddDailyCoin(newValue);

        return entity;
    }

    /// <summary>
    /// Example: ReplaceDailyCoin(50) on an empty context runs SetDailyCoin(50). A second
    /// ReplaceDailyCoin(80) takes the else branch and swaps the value on the same entity, so the
    /// holder count stays at one.
    /// </summary>
    public void ReplaceDailyCoin(int newValue) {
        var entity = dailyCoinEntity;

        if (entity == null) {
            entity = SetDailyCoin(newValue);
        } else {
            entity.ReplaceDailyCoin(newValue);
        }
    }

    public void RemoveDailyCoin() {
        dailyCoinEntity.Destroy();
    }

    /// <summary>
    /// Lookup for EnergyAdMaxTimes. A null result makes energyAdMaxTimes and RemoveEnergyAdMaxTimes
    /// throw.
    /// </summary>
    public ConfigEntity energyAdMaxTimesEntity {
        get {
            return this.GetGroup(ConfigMatcher.EnergyAdMaxTimes).GetSingleEntity();
        }
    }

    public EnergyAdMaxTimesComponent energyAdMaxTimes { 
        get {
            return energyAdMaxTimesEntity.energyAdMaxTimes;
        }
    }
    
    public bool hasEnergyAdMaxTimes { 
        get { 
            return energyAdMaxTimesEntity != null;
        }
    }

    /// <summary>
    /// One-time creation of the EnergyAdMaxTimes holder. Later changes belong in
    /// ReplaceEnergyAdMaxTimes.
    /// </summary>
    public ConfigEntity SetEnergyAdMaxTimes(int newValue) {
        if (hasEnergyAdMaxTimes) {
            throw new EntitasException("Could not set EnergyAdMaxTimes!\n" + this + " already has an entity with EnergyAdMaxTimesComponent!",
            "You should check if the context already has a energyAdMaxTimesEntity before setting it or use context.ReplaceEnergyAdMaxTimes().");
        }

        var entity = CreateEntity();
        entity.AddEnergyAdMaxTimes(newValue);

        return entity;
    }

    public void ReplaceEnergyAdMaxTimes(int newValue) {
        var entity = energyAdMaxTimesEntity;

        if (entity == null) {
            entity = SetEnergyAdMaxTimes(newValue);
        } else {
            entity.ReplaceEnergyAdMaxTimes(newValue);
        }
    }

    /// <summary>
    /// Removes the value by destroying its holder entity. Calling it twice throws on the second
    /// call, because the lookup then returns null.
    /// </summary>
    public void RemoveEnergyAdMaxTimes() {
        energyAdMaxTimesEntity.Destroy();
    }

    /// <summary>
    /// Single-entity lookup for EnergyAdRecoverTime through the cached group for its matcher.
    /// </summary>
    public ConfigEntity energyAdRecoverTimeEntity {
        get {
            return this.GetGroup(ConfigMatcher.EnergyAdRecoverTime).GetSingleEntity();
        }
    }

    public EnergyAdRecoverTimeComponent energyAdRecoverTime { 
        get {
            return energyAdRecoverTimeEntity.energyAdRecoverTime;
        }
    }
    
    public bool hasEnergyAdRecoverTime { 
        get { 
            return energyAdRecoverTimeEntity != null;
        }
    }

    /// <summary>
    /// Creates the EnergyAdRecoverTime holder only when none exists. Otherwise it throws before any
    /// entity is created, so a failed call leaves the context unchanged.
    /// </summary>
    public ConfigEntity SetEnergyAdRecoverTime(int newValue) {
        if (hasEnergyAdRecoverTime) {
            throw new EntitasException("Could not set EnergyAdRecoverTime!\n" + this + " already has an entity with EnergyAdRecoverTimeComponent!",
            "You should check if the context already has a energyAdRecoverTimeEntity before setting it or use context.ReplaceEnergyAdRecoverTime().");
        }

        var entity = CreateEntity();
        entity.AddEnergyAdRecoverTime(newValue);

        return entity;
    }

    /// <summary>
    /// Safe to call repeatedly: the first call creates the holder and each later call replaces its
    /// value.
    /// </summary>
    public void ReplaceEnergyAdRecoverTime(int newValue) {
        var entity = energyAdRecoverTimeEntity;

        if (entity == null) {
            entity = SetEnergyAdRecoverTime(newValue);
        } else {
            entity.ReplaceEnergyAdRecoverTime(newValue);
        }
    }

    public void RemoveEnergyAdRecoverTime() {
        energyAdRecoverTimeEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the EnergyRecoverTime holder. Returns null when absent.
    /// </summary>
    public ConfigEntity energyRecoverTimeEntity {
        get {
            return this.GetGroup(ConfigMatcher.EnergyRecoverTime).GetSingleEntity();
        }
    }

    public EnergyRecoverTimeComponent energyRecoverTime { 
        get {
            return energyRecoverTimeEntity.energyRecoverTime;
        }
    }
    
    public bool hasEnergyRecoverTime { 
        get { 
            return energyRecoverTimeEntity != null;
        }
    }

    /// <summary>
    /// Takes a long, unlike the int used by the other time values here. The value is passed
    /// unchanged to AddEnergyRecoverTime.
    /// </summary>
    public ConfigEntity SetEnergyRecoverTime(long newValue) {
        if (hasEnergyRecoverTime) {
            throw new EntitasException("Could not set EnergyRecoverTime!\n" + this + " already has an entity with EnergyRecoverTimeComponent!",
            "You should check if the context already has a energyRecoverTimeEntity before setting it or use context.ReplaceEnergyRecoverTime().");
        }

        var entity = CreateEntity();
        entity.AddEnergyRecoverTime(newValue);

        return entity;
    }

    /// <summary>
    /// Keeps the long value type on both paths: Set on an empty context, otherwise a replacement on
    /// the existing holder.
    /// </summary>
    public void ReplaceEnergyRecoverTime(long newValue) {
        var entity = energyRecoverTimeEntity;

        if (entity == null) {
            entity = SetEnergyRecoverTime(newValue);
        } else {
            entity.ReplaceEnergyRecoverTime(newValue);
        }
    }

    public void RemoveEnergyRecoverTime() {
        energyRecoverTimeEntity.Destroy();
    }

    /// <summary>
    /// Finds the single LoginReward holder, whose component carries the list of
    /// LoginRewardConfigModel.
    /// </summary>
    public ConfigEntity loginRewardEntity {
        get {
            return this.GetGroup(ConfigMatcher.LoginReward).GetSingleEntity();
        }
    }

    public LoginRewardComponent loginReward { 
        get {
            return loginRewardEntity.loginReward;
        }
    }
    
    public bool hasLoginReward { 
        get { 
            return loginRewardEntity != null;
        }
    }

    /// <summary>
    /// The list is handed to AddLoginReward as given. An empty list still creates the holder, so
    /// hasLoginReward becomes true even with no entries.
    /// </summary>
    public ConfigEntity SetLoginReward(List<LoginRewardConfigModel> newValue) {
        if (hasLoginReward) {
            throw new EntitasException("Could not set LoginReward!\n" + this + " already has an entity with LoginRewardComponent!",
            "You should check if the context already has a loginRewardEntity before setting it or use context.ReplaceLoginReward().");
        }

        var entity = CreateEntity();
        entity.AddLoginReward(newValue);

        return entity;
    }

    /// <summary>
    /// With a holder present, the new list replaces the component's value on the same entity. With
    /// none, this behaves exactly like SetLoginReward.
    /// </summary>
    public void ReplaceLoginReward(List<LoginRewardConfigModel> newValue) {
        var entity = loginRewardEntity;

        if (entity == null) {
            entity = SetLoginReward(newValue);
        } else {
            entity.ReplaceLoginReward(newValue);
        }
    }

    public void RemoveLoginReward() {
        loginRewardEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the MaxEnergy holder, following the same null and more-than-one rules as the
    /// other lookups.
    /// </summary>
    public ConfigEntity maxEnergyEntity {
        get {
            return this.GetGroup(ConfigMatcher.MaxEnergy).GetSingleEntity();
        }
    }

    public MaxEnergyComponent maxEnergy { 
        get {
            return maxEnergyEntity.maxEnergy;
        }
    }
    
    public bool hasMaxEnergy { 
        get { 
            return maxEnergyEntity != null;
        }
    }

    /// <summary>
    /// Throws when a MaxEnergy holder exists. Otherwise it creates one with the given int and
    /// returns it.
    /// </summary>
    public ConfigEntity SetMaxEnergy(int newValue) {
        if (hasMaxEnergy) {
            throw new EntitasException("Could not set MaxEnergy!\n" + this + " already has an entity with MaxEnergyComponent!",
            "You should check if the context already has a maxEnergyEntity before setting it or use context.ReplaceMaxEnergy().");
        }

        var entity = CreateEntity();
        entity.AddMaxEnergy(newValue);

        return entity;
    }

    public void ReplaceMaxEnergy(int newValue) {
        var entity = maxEnergyEntity;

        if (entity == null) {
            entity = SetMaxEnergy(newValue);
        } else {
            entity.ReplaceMaxEnergy(newValue);
        }
    }

    /// <summary>
    /// Destroys the MaxEnergy holder. After this, maxEnergy throws until the value is set again.
    /// </summary>
    public void RemoveMaxEnergy() {
        maxEnergyEntity.Destroy();
    }

    /// <summary>
    /// Single-entity lookup for ObtainCoinPerStar.
    /// </summary>
    public ConfigEntity obtainCoinPerStarEntity {
        get {
            return this.GetGroup(ConfigMatcher.ObtainCoinPerStar).GetSingleEntity();
        }
    }

    public ObtainCoinPerStarComponent obtainCoinPerStar { 
        get {
            return obtainCoinPerStarEntity.obtainCoinPerStar;
        }
    }
    
    public bool hasObtainCoinPerStar { 
        get { 
            return obtainCoinPerStarEntity != null;
        }
    }

    /// <summary>
    /// Creates the ObtainCoinPerStar holder. A second call without a Remove in between throws
    /// EntitasException.
    /// </summary>
    public ConfigEntity SetObtainCoinPerStar(int newValue) {
        if (hasObtainCoinPerStar) {
            throw new EntitasException("Could not set ObtainCoinPerStar!\n" + this + " already has an entity with ObtainCoinPerStarComponent!",
            "You should check if the context already has a obtainCoinPerStarEntity before setting it or use context.ReplaceObtainCoinPerStar().");
        }

        var entity = CreateEntity();
        entity.AddObtainCoinPerStar(newValue);

        return entity;
    }

    /// <summary>
    /// Example: ReplaceObtainCoinPerStar(10) on an empty context creates the holder with 10. A
    /// following ReplaceObtainCoinPerStar(12) leaves one holder carrying 12.
    /// </summary>
    public void ReplaceObtainCoinPerStar(int newValue) {
        var entity = obtainCoinPerStarEntity;

        if (entity == null) {
            entity = SetObtainCoinPerStar(newValue);
        } else {
            entity.ReplaceObtainCoinPerStar(newValue);
        }
    }

    public void RemoveObtainCoinPerStar() {
        obtainCoinPerStarEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the ObtainCoinResultAd holder. Returns null when unset.
    /// </summary>
    public ConfigEntity obtainCoinResultAdEntity {
        get {
            return this.GetGroup(ConfigMatcher.ObtainCoinResultAd).GetSingleEntity();
        }
    }

    public ObtainCoinResultAdComponent obtainCoinResultAd { 
        get {
            return obtainCoinResultAdEntity.obtainCoinResultAd;
        }
    }
    
    public bool hasObtainCoinResultAd { 
        get { 
            return obtainCoinResultAdEntity != null;
        }
    }

    /// <summary>
    /// Takes a float, the only float-valued setting in this context. The value reaches
    /// AddObtainCoinResultAd unchanged.
    /// </summary>
    public ConfigEntity SetObtainCoinResultAd(float newValue) {
        if (hasObtainCoinResultAd) {
            throw new EntitasException("Could not set ObtainCoinResultAd!\n" + this + " already has an entity with ObtainCoinResultAdComponent!",
            "You should check if the context already has a obtainCoinResultAdEntity before setting it or use context.ReplaceObtainCoinResultAd().");
        }

        var entity = CreateEntity();
        entity.AddObtainCoinResultAd(newValue);

        return entity;
    }

    /// <summary>
    /// Chooses Set or an in-place replacement depending on whether obtainCoinResultAdEntity is null
    /// at the moment of the call.
    /// </summary>
    public void ReplaceObtainCoinResultAd(float newValue) {
        var entity = obtainCoinResultAdEntity;

        if (entity == null) {
            entity = SetObtainCoinResultAd(newValue);
        } else {
            entity.ReplaceObtainCoinResultAd(newValue);
        }
    }

    public void RemoveObtainCoinResultAd() {
        obtainCoinResultAdEntity.Destroy();
    }

    /// <summary>
    /// Finds the OriginalCoin holder through its matcher's cached group.
    /// </summary>
    public ConfigEntity originalCoinEntity {
        get {
            return this.GetGroup(ConfigMatcher.OriginalCoin).GetSingleEntity();
        }
    }

    public OriginalCoinComponent originalCoin { 
        get {
            return originalCoinEntity.originalCoin;
        }
    }
    
    public bool hasOriginalCoin { 
        get { 
            return originalCoinEntity != null;
        }
    }

    /// <summary>
    /// The existence check comes before CreateEntity, so a rejected call does not leave an empty
    /// entity behind in the context.
    /// </summary>
    public ConfigEntity SetOriginalCoin(int newValue) {
        if (hasOriginalCoin) {
            throw new EntitasException("Could not set OriginalCoin!\n" + this + " already has an entity with OriginalCoinComponent!",
            "You should check if the context already has a originalCoinEntity before setting it or use context.ReplaceOriginalCoin().");
        }

        var entity = CreateEntity();
        entity.AddOriginalCoin(newValue);

        return entity;
    }

    public void ReplaceOriginalCoin(int newValue) {
        var entity = originalCoinEntity;

        if (entity == null) {
            entity = SetOriginalCoin(newValue);
        } else {
            entity.ReplaceOriginalCoin(newValue);
        }
    }

    /// <summary>
    /// Requires hasOriginalCoin to be true. It destroys the holder along with anything else
    /// attached to it.
    /// </summary>
    public void RemoveOriginalCoin() {
        originalCoinEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the ResultAdCoin holder. Null means the value was never set or has been removed.
    /// </summary>
    public ConfigEntity resultAdCoinEntity {
        get {
            return this.GetGroup(ConfigMatcher.ResultAdCoin).GetSingleEntity();
        }
    }

    public ResultAdCoinComponent resultAdCoin { 
        get {
            return resultAdCoinEntity.resultAdCoin;
        }
    }
    
    public bool hasResultAdCoin { 
        get { 
            return resultAdCoinEntity != null;
        }
    }

    /// <summary>
    /// Creates the ResultAdCoin holder with the given int. The returned entity is the same one
    /// later found by resultAdCoinEntity.
    /// </summary>
    public ConfigEntity SetResultAdCoin(int newValue) {
        if (hasResultAdCoin) {
            throw new EntitasException("Could not set ResultAdCoin!\n" + this + " already has an entity with ResultAdCoinComponent!",
            "You should check if the context already has a resultAdCoinEntity before setting it or use context.ReplaceResultAdCoin().");
        }

        var entity = CreateEntity();
        entity.AddResultAdCoin(newValue);

        return entity;
    }

    public void ReplaceResultAdCoin(int newValue) {
        var entity = resultAdCoinEntity;

        if (entity == null) {
            entity = SetResultAdCoin(newValue);
        } else {
            entity.ReplaceResultAdCoin(newValue);
        }
    }

    /// <summary>
    /// Throws NullReferenceException when no ResultAdCoin holder exists. Check hasResultAdCoin
    /// first.
    /// </summary>
    public void RemoveResultAdCoin() {
        resultAdCoinEntity.Destroy();
    }

    /// <summary>
    /// Single-entity lookup for ResultInterInterval, whose component carries a list of
    /// ResultInterAdConfigModel.
    /// </summary>
    public ConfigEntity resultInterIntervalEntity {
        get {
            return this.GetGroup(ConfigMatcher.ResultInterInterval).GetSingleEntity();
        }
    }

    public ResultInterIntervalComponent resultInterInterval { 
        get {
            return resultInterIntervalEntity.resultInterInterval;
        }
    }
    
    public bool hasResultInterInterval { 
        get { 
            return resultInterIntervalEntity != null;
        }
    }

    /// <summary>
    /// The list is passed as given to AddResultInterInterval. A null or empty list still produces a
    /// holder, because only the existing-entity check can stop this call.
    /// </summary>
    public ConfigEntity SetResultInterInterval(List<ResultInterAdConfigModel> newValue) {
        if (hasResultInterInterval) {
            throw new EntitasException("Could not set ResultInterInterval!\n" + this + " already has an entity with ResultInterIntervalComponent!",
            "You should check if the context already has a resultInterIntervalEntity before setting it or use context.ReplaceResultInterInterval().");
        }

        var entity = CreateEntity();
        entity.AddResultInterInterval(newValue);

        return entity;
    }

    /// <summary>
    /// Swaps the list on the existing holder, or creates the holder through SetResultInterInterval
    /// when none exists.
    /// </summary>
    public void ReplaceResultInterInterval(List<ResultInterAdConfigModel> newValue) {
        var entity = resultInterIntervalEntity;

        if (entity == null) {
            entity = SetResultInterInterval(newValue);
        } else {
            entity.ReplaceResultInterInterval(newValue);
        }
    }

    public void RemoveResultInterInterval() {
        resultInterIntervalEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the ResultInterPlayTimes holder.
    /// </summary>
    public ConfigEntity resultInterPlayTimesEntity {
        get {
            return this.GetGroup(ConfigMatcher.ResultInterPlayTimes).GetSingleEntity();
        }
    }

    public ResultInterPlayTimesComponent resultInterPlayTimes { 
        get {
            return resultInterPlayTimesEntity.resultInterPlayTimes;
        }
    }
    
    public bool hasResultInterPlayTimes { 
        get { 
            return resultInterPlayTimesEntity != null;
        }
    }

    /// <summary>
    /// Refuses a second holder. Use ReplaceResultInterPlayTimes to change an existing value.
    /// </summary>
    public ConfigEntity SetResultInterPlayTimes(int newValue) {
        if (hasResultInterPlayTimes) {
            throw new EntitasException("Could not set ResultInterPlayTimes!\n" + this + " already has an entity with ResultInterPlayTimesComponent!",
            "You should check if the context already has a resultInterPlayTimesEntity before setting it or use context.ReplaceResultInterPlayTimes().");
        }

        var entity = CreateEntity();
        entity.AddResultInterPlayTimes(newValue);

        return entity;
    }

    public void ReplaceResultInterPlayTimes(int newValue) {
        var entity = resultInterPlayTimesEntity;

        if (entity == null) {
            entity = SetResultInterPlayTimes(newValue);
        } else {
            entity.ReplaceResultInterPlayTimes(newValue);
        }
    }

    /// <summary>
    /// Destroys the ResultInterPlayTimes holder. Afterwards hasResultInterPlayTimes is false.
    /// </summary>
    public void RemoveResultInterPlayTimes() {
        resultInterPlayTimesEntity.Destroy();
    }

    /// <summary>
    /// Finds the RevivalTimes holder. It throws if code outside SetRevivalTimes added the component
    /// to a second entity.
    /// </summary>
    public ConfigEntity revivalTimesEntity {
        get {
            return this.GetGroup(ConfigMatcher.RevivalTimes).GetSingleEntity();
        }
    }

    public RevivalTimesComponent revivalTimes { 
        get {
            return revivalTimesEntity.revivalTimes;
        }
    }
    
    public bool hasRevivalTimes { 
        get { 
            return revivalTimesEntity != null;
        }
    }

    /// <summary>
    /// Creates the RevivalTimes holder only when hasRevivalTimes is false. The int is not
    /// range-checked.
    /// </summary>
    public ConfigEntity SetRevivalTimes(int newValue) {
        if (hasRevivalTimes) {
            throw new EntitasException("Could not set RevivalTimes!\n" + this + " already has an entity with RevivalTimesComponent!",
            "You should check if the context already has a revivalTimesEntity before setting it or use context.ReplaceRevivalTimes().");
        }

        var entity = CreateEntity();
        entity.AddRevivalTimes(newValue);

        return entity;
    }

    /// <summary>
    /// Example: on an empty context, ReplaceRevivalTimes(1) creates the holder.
    /// ReplaceRevivalTimes(3) then updates it, and RevivalTimes stays on one entity.
    /// </summary>
    public void ReplaceRevivalTimes(int newValue) {
        var entity = revivalTimesEntity;

        if (entity == null) {
            entity = SetRevivalTimes(newValue);
        } else {
            entity.ReplaceRevivalTimes(newValue);
        }
    }

    public void RemoveRevivalTimes() {
        revivalTimesEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the UserTerms holder, whose value is a string.
    /// </summary>
    public ConfigEntity userTermsEntity {
        get {
            return this.GetGroup(ConfigMatcher.UserTerms).GetSingleEntity();
        }
    }

    public UserTermsComponent userTerms { 
        get {
            return userTermsEntity.userTerms;
        }
    }
    
    public bool hasUserTerms { 
        get { 
            return userTermsEntity != null;
        }
    }

    /// <summary>
    /// A null or empty string still creates the holder, since Set checks only for an existing
    /// entity and never inspects the value.
    /// </summary>
    public ConfigEntity SetUserTerms(string newValue) {
        if (hasUserTerms) {
            throw new EntitasException("Could not set UserTerms!\n" + this + " already has an entity with UserTermsComponent!",
            "You should check if the context already has a userTermsEntity before setting it or use context.ReplaceUserTerms().");
        }

        var entity = CreateEntity();
        entity.AddUserTerms(newValue);

        return entity;
    }

    /// <summary>
    /// Replaces the string on the existing holder, or creates the holder when none exists.
    /// </summary>
    public void ReplaceUserTerms(string newValue) {
        var entity = userTermsEntity;

        if (entity == null) {
            entity = SetUserTerms(newValue);
        } else {
            entity.ReplaceUserTerms(newValue);
        }
    }

    public void RemoveUserTerms() {
        userTermsEntity.Destroy();
    }

    /// <summary>
    /// Single-entity lookup for VipCoinAddition.
    /// </summary>
    public ConfigEntity vipCoinAdditionEntity {
        get {
            return this.GetGroup(ConfigMatcher.VipCoinAddition).GetSingleEntity();
        }
    }

    public VipCoinAdditionComponent vipCoinAddition { 
        get {
            return vipCoinAdditionEntity.vipCoinAddition;
        }
    }
    
    public bool hasVipCoinAddition { 
        get { 
            return vipCoinAdditionEntity != null;
        }
    }

    /// <summary>
    /// Creates the VipCoinAddition holder. It throws EntitasException when one already exists.
    /// </summary>
    public ConfigEntity SetVipCoinAddition(int newValue) {
        if (hasVipCoinAddition) {
            throw new EntitasException("Could not set VipCoinAddition!\n" + this + " already has an entity with VipCoinAdditionComponent!",
            "You should check if the context already has a vipCoinAdditionEntity before setting it or use context.ReplaceVipCoinAddition().");
        }

        var entity = CreateEntity();
        entity.AddVipCoinAddition(newValue);

        return entity;
    }

    public void ReplaceVipCoinAddition(int newValue) {
        var entity = vipCoinAdditionEntity;

        if (entity == null) {
            entity = SetVipCoinAddition(newValue);
        } else {
            entity.ReplaceVipCoinAddition(newValue);
        }
    }

    /// <summary>
    /// Destroys the VipCoinAddition holder. With no holder, Destroy is called on null and throws.
    /// </summary>
    public void RemoveVipCoinAddition() {
        vipCoinAdditionEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the VipDailyCoin holder, kept apart from the DailyCoin holder because each has
    /// its own matcher.
    /// </summary>
    public ConfigEntity vipDailyCoinEntity {
        get {
            return this.GetGroup(ConfigMatcher.VipDailyCoin).GetSingleEntity();
        }
    }

    public VipDailyCoinComponent vipDailyCoin { 
        get {
            return vipDailyCoinEntity.vipDailyCoin;
        }
    }
    
    public bool hasVipDailyCoin { 
        get { 
            return vipDailyCoinEntity != null;
        }
    }

    /// <summary>
    /// Throws if a VipDailyCoin holder exists, and otherwise creates it. Each value in this context
    /// has its own guard, so setting DailyCoin does not affect this one.
    /// </summary>
    public ConfigEntity SetVipDailyCoin(int newValue) {
        if (hasVipDailyCoin) {
            throw new EntitasException("Could not set VipDailyCoin!\n" + this + " already has an entity with VipDailyCoinComponent!",
            "You should check if the context already has a vipDailyCoinEntity before setting it or use context.ReplaceVipDailyCoin().");
        }

        var entity = CreateEntity();
        entity.AddVipDailyCoin(newValue);

        return entity;
    }

    /// <summary>
    /// Example: ReplaceVipDailyCoin(100) with no holder calls Set. A second call with 120 replaces
    /// the value on that entity.
    /// </summary>
    public void ReplaceVipDailyCoin(int newValue) {
        var entity = vipDailyCoinEntity;

        if (entity == null) {
            entity = SetVipDailyCoin(newValue);
        } else {
            entity.ReplaceVipDailyCoin(newValue);
        }
    }

    public void RemoveVipDailyCoin() {
        vipDailyCoinEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the VipDescription holder, which carries a string.
    /// </summary>
    public ConfigEntity vipDescriptionEntity {
        get {
            return this.GetGroup(ConfigMatcher.VipDescription).GetSingleEntity();
        }
    }

    public VipDescriptionComponent vipDescription { 
        get {
            return vipDescriptionEntity.vipDescription;
        }
    }
    
    public bool hasVipDescription { 
        get { 
            return vipDescriptionEntity != null;
        }
    }

    /// <summary>
    /// Creates the VipDescription holder whatever the string's content is. The only failure is an
    /// existing holder.
    /// </summary>
    public ConfigEntity SetVipDescription(string newValue) {
        if (hasVipDescription) {
            throw new EntitasException("Could not set VipDescription!\n" + this + " already has an entity with VipDescriptionComponent!",
            "You should check if the context already has a vipDescriptionEntity before setting it or use context.ReplaceVipDescription().");
        }

        var entity = CreateEntity();
        entity.AddVipDescription(newValue);

        return entity;
    }

    /// <summary>
    /// Replaces the description on the current holder, or calls SetVipDescription when there is
    /// none.
    /// </summary>
    public void ReplaceVipDescription(string newValue) {
        var entity = vipDescriptionEntity;

        if (entity == null) {
            entity = SetVipDescription(newValue);
        } else {
            entity.ReplaceVipDescription(newValue);
        }
    }

    public void RemoveVipDescription() {
        vipDescriptionEntity.Destroy();
    }

    /// <summary>
    /// Single-entity lookup for VipFreeEnergyTime.
    /// </summary>
    public ConfigEntity vipFreeEnergyTimeEntity {
        get {
            return this.GetGroup(ConfigMatcher.VipFreeEnergyTime).GetSingleEntity();
        }
    }

    public VipFreeEnergyTimeComponent vipFreeEnergyTime { 
        get {
            return vipFreeEnergyTimeEntity.vipFreeEnergyTime;
        }
    }
    
    public bool hasVipFreeEnergyTime { 
        get { 
            return vipFreeEnergyTimeEntity != null;
        }
    }

    /// <summary>
    /// Takes an int, unlike EnergyRecoverTime's long. It creates the holder only when none exists.
    /// </summary>
    public ConfigEntity SetVipFreeEnergyTime(int newValue) {
        if (hasVipFreeEnergyTime) {
            throw new EntitasException("Could not set VipFreeEnergyTime!\n" + this + " already has an entity with VipFreeEnergyTimeComponent!",
            "You should check if the context already has a vipFreeEnergyTimeEntity before setting it or use context.ReplaceVipFreeEnergyTime().");
        }

        var entity = CreateEntity();
        entity.AddVipFreeEnergyTime(newValue);

        return entity;
    }

    public void ReplaceVipFreeEnergyTime(int newValue) {
        var entity = vipFreeEnergyTimeEntity;

        if (entity == null) {
            entity = SetVipFreeEnergyTime(newValue);
        } else {
            entity.ReplaceVipFreeEnergyTime(newValue);
        }
    }

    /// <summary>
    /// Destroys the VipFreeEnergyTime holder. Calling it again before another Set throws.
    /// </summary>
    public void RemoveVipFreeEnergyTime() {
        vipFreeEnergyTimeEntity.Destroy();
    }

    /// <summary>
    /// Lookup for the VipPrivacyPolicyUrl holder, which carries a string.
    /// </summary>
    public ConfigEntity vipPrivacyPolicyUrlEntity {
        get {
            return this.GetGroup(ConfigMatcher.VipPrivacyPolicyUrl).GetSingleEntity();
        }
    }

    public VipPrivacyPolicyUrlComponent vipPrivacyPolicyUrl { 
        get {
            return vipPrivacyPolicyUrlEntity.vipPrivacyPolicyUrl;
        }
    }
    
    public bool hasVipPrivacyPolicyUrl { 
        get { 
            return vipPrivacyPolicyUrlEntity != null;
        }
    }

    /// <summary>
    /// The string is stored through AddVipPrivacyPolicyUrl without any format check. Only an
    /// existing holder makes this throw.
    /// </summary>
    public ConfigEntity SetVipPrivacyPolicyUrl(string newValue) {
        if (hasVipPrivacyPolicyUrl) {
            throw new EntitasException("Could not set VipPrivacyPolicyUrl!\n" + this + " already has an entity with VipPrivacyPolicyUrlComponent!",
            "You should check if the context already has a vipPrivacyPolicyUrlEntity before setting it or use context.ReplaceVipPrivacyPolicyUrl().");
        }

        var entity = CreateEntity();
        entity.AddVipPrivacyPolicyUrl(newValue);

        return entity;
    }

    public void ReplaceVipPrivacyPolicyUrl(string newValue) {
        var entity = vipPrivacyPolicyUrlEntity;

        if (entity == null) {
            entity = SetVipPrivacyPolicyUrl(newValue);
        } else {
            entity.ReplaceVipPrivacyPolicyUrl(newValue);
        }
    }

    /// <summary>
    /// Destroys the VipPrivacyPolicyUrl holder. Requires hasVipPrivacyPolicyUrl to be true.
    /// </summary>
    public void RemoveVipPrivacyPolicyUrl() {
        vipPrivacyPolicyUrlEntity.Destroy();
    }

    /// <summary>
    /// Passes the Entitas Context constructor its setup. The first argument, 29, is the total
    /// number of component slots each entity reserves, and 0 is the first creation index given to
    /// new entities. The ContextInfo is named Config and takes its component names and types from
    /// ConfigComponentsLookup; the base constructor rejects a name list whose length differs from
    /// the total. The last two factories give each entity a SafeAERC reference counter and create
    /// ConfigEntity instances when no pooled entity can be reused.
    /// </summary>
    public ConfigContext()
        : base(
            29,
            0,
            new ContextInfo(
                "Config",
                ConfigComponentsLookup.componentNames,
                ConfigComponentsLookup.componentTypes
            ),
            (entity) => new SafeAERC(entity),
            () => new ConfigEntity()
        ) {
    }
}
