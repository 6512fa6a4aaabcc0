/// <summary>
/// Holds the player state, most of it unique, each kind on at most one entity.
/// </summary>
public sealed class UserStateContext : Entitas.Context<UserStateEntity> {
    /// <summary>
    /// Entitas sizes each entity's component array with TotalComponents (35) and starts creation
    /// indices at 0. Entities are labelled through the ContextInfo, whose names and types arrays
    /// are read by the lookup indices. Each entity gets a SafeAERC for reference counting, and new
    /// entities come from the UserStateEntity factory when the context has none to reuse.
    /// </summary>
    public UserStateContext()
        : base(UserStateComponentsLookup.TotalComponents, 0, new Entitas.ContextInfo(
                "UserState",
                UserStateComponentsLookup.componentNames,
                UserStateComponentsLookup.componentTypes),
            entity => new Entitas.SafeAERC(entity),
            () => new UserStateEntity()) {
    }

    /// <summary>
    /// Asks for the BattleCounter group on every read, and Entitas caches groups by matcher, so
    /// only the first read builds it. GetSingleEntity returns null when no entity has the component
    /// and throws when two or more do, so the one-entity rule is checked here as well as in
    /// SetBattleCounter.
    /// </summary>
    public UserStateEntity battleCounterEntity { get { return GetGroup(UserStateMatcher.BattleCounter).GetSingleEntity(); } }

    /// <summary>
    /// Reads through battleCounterEntity with no null check, so it throws a NullReferenceException
    /// when no entity has the component. Test hasBattleCounter first.
    /// </summary>
    public BattleCounterComponent battleCounter { get { return battleCounterEntity.battleCounter; } }

    /// <summary>
    /// True whenever some entity carries the component, whatever its value. It costs the same group
    /// lookup as battleCounterEntity.
    /// </summary>
    public bool hasBattleCounter { get { return battleCounterEntity != null; } }

    /// <summary>
    /// Makes a new entity holding only BattleCounter and returns it. On an empty context,
    /// SetBattleCounter(3) yields an entity with 3, and a second SetBattleCounter(4) throws rather
    /// than create a duplicate.
    /// </summary>
    public UserStateEntity SetBattleCounter(int newValue) {
        if (hasBattleCounter) {
            throw new Entitas.EntitasException("Could not set BattleCounter!\n" + this + " already has an entity with BattleCounterComponent!",
                "You should check if the context already has a battleCounterEntity before setting it or use context.ReplaceBattleCounter().");
        }
        var entity = CreateEntity();
        entity.AddBattleCounter(newValue);
        return entity;
    }

    /// <summary>
    /// Reads the entity once into a local. With none, it goes through SetBattleCounter, which
    /// repeats the lookup. Otherwise the value changes on the existing entity, so that entity is
    /// kept and no second one appears.
    /// </summary>
    public void ReplaceBattleCounter(int newValue) {
        var entity = battleCounterEntity;
        if (entity == null) {
            entity = SetBattleCounter(newValue);
        } else {
            entity.ReplaceBattleCounter(newValue);
        }
    }

    /// <summary>
    /// Destroys the whole entity instead of removing the component, so anything else a caller added
    /// to the entity returned by SetBattleCounter goes with it. With no entity the getter yields
    /// null and this call throws.
    /// </summary>
    public void RemoveBattleCounter() {
        battleCounterEntity.Destroy();
    }

    public UserStateEntity coinAdTimesEntity { get { return GetGroup(UserStateMatcher.CoinAdTimes).GetSingleEntity(); } }

    public CoinAdTimesComponent coinAdTimes { get { return coinAdTimesEntity.coinAdTimes; } }

    public bool hasCoinAdTimes { get { return coinAdTimesEntity != null; } }

    /// <summary>
    /// Stores an int, while SetEnergyAdTimes further down takes a long. Like SetBattleCounter, it
    /// throws if an entity already has the component.
    /// </summary>
    public UserStateEntity SetCoinAdTimes(int newValue) {
        if (hasCoinAdTimes) {
            throw new Entitas.EntitasException("Could not set CoinAdTimes!\n" + this + " already has an entity with CoinAdTimesComponent!",
                "You should check if the context already has a coinAdTimesEntity before setting it or use context.ReplaceCoinAdTimes().");
        }
        var entity = CreateEntity();
        entity.AddCoinAdTimes(newValue);
        return entity;
    }

    /// <summary>
    /// With no entity, ReplaceCoinAdTimes(1) creates one holding 1. A later ReplaceCoinAdTimes(2)
    /// changes that same entity to 2, and hasCoinAdTimes stays true.
    /// </summary>
    public void ReplaceCoinAdTimes(int newValue) {
        var entity = coinAdTimesEntity;
        if (entity == null) {
            entity = SetCoinAdTimes(newValue);
        } else {
            entity.ReplaceCoinAdTimes(newValue);
        }
    }

    public void RemoveCoinAdTimes() {
        coinAdTimesEntity.Destroy();
    }

    /// <summary>
    /// Same lookup as the other single-entity getters, made against the CoinAdWatchTime group.
    /// </summary>
    public UserStateEntity coinAdWatchTimeEntity { get { return GetGroup(UserStateMatcher.CoinAdWatchTime).GetSingleEntity(); } }

    public CoinAdWatchTimeComponent coinAdWatchTime { get { return coinAdWatchTimeEntity.coinAdWatchTime; } }

    public bool hasCoinAdWatchTime { get { return coinAdWatchTimeEntity != null; } }

    /// <summary>
    /// The value is a long. Every Set in this class makes its own entity, so CoinAdWatchTime never
    /// shares an entity with CoinAdTimes unless a caller adds it there.
    /// </summary>
    public UserStateEntity SetCoinAdWatchTime(long newValue) {
        if (hasCoinAdWatchTime) {
            throw new Entitas.EntitasException("Could not set CoinAdWatchTime!\n" + this + " already has an entity with CoinAdWatchTimeComponent!",
                "You should check if the context already has a coinAdWatchTimeEntity before setting it or use context.ReplaceCoinAdWatchTime().");
        }
        var entity = CreateEntity();
        entity.AddCoinAdWatchTime(newValue);
        return entity;
    }

    public void ReplaceCoinAdWatchTime(long newValue) {
        var entity = coinAdWatchTimeEntity;
        if (entity == null) {
            entity = SetCoinAdWatchTime(newValue);
        } else {
            entity.ReplaceCoinAdWatchTime(newValue);
        }
    }

    /// <summary>
    /// Throws when no entity has the component, because the getter returns null. Check
    /// hasCoinAdWatchTime before calling.
    /// </summary>
    public void RemoveCoinAdWatchTime() {
        coinAdWatchTimeEntity.Destroy();
    }

    public UserStateEntity coinEntity { get { return GetGroup(UserStateMatcher.Coin).GetSingleEntity(); } }

    /// <summary>
    /// Returns the component object rather than its number, and throws when there is no coin
    /// entity.
    /// </summary>
    public CoinComponent coin { get { return coinEntity.coin; } }

    public bool hasCoin { get { return coinEntity != null; } }

    /// <summary>
    /// Throws if a coin entity exists, so code that may run twice should call ReplaceCoin instead.
    /// </summary>
    public UserStateEntity SetCoin(int newValue) {
        if (hasCoin) {
            throw new Entitas.EntitasException("Could not set Coin!\n" + this + " already has an entity with CoinComponent!",
                "You should check if the context already has a coinEntity before setting it or use context.ReplaceCoin().");
        }
        var entity = CreateEntity();
        entity.AddCoin(newValue);
        return entity;
    }

    /// <summary>
    /// On a context without coin, ReplaceCoin(50) makes a new entity holding 50. With an existing
    /// entity at 30, it changes that entity to 50.
    /// </summary>
    public void ReplaceCoin(int newValue) {
        var entity = coinEntity;
        if (entity == null) {
            entity = SetCoin(newValue);
        } else {
            entity.ReplaceCoin(newValue);
        }
    }

    /// <summary>
    /// Destroys only the entity made for coin. Energy and the other values live on their own
    /// entities and stay.
    /// </summary>
    public void RemoveCoin() {
        coinEntity.Destroy();
    }

    public UserStateEntity doNotSaveEntity { get { return GetGroup(UserStateMatcher.DoNotSave).GetSingleEntity(); } }

    public DoNotSaveComponent doNotSave { get { return doNotSaveEntity.doNotSave; } }

    /// <summary>
    /// Measures presence, not value. After SetDoNotSave(false) this is true even though the stored
    /// flag is false.
    /// </summary>
    public bool hasDoNotSave { get { return doNotSaveEntity != null; } }

    public UserStateEntity SetDoNotSave(bool newValue) {
        if (hasDoNotSave) {
            throw new Entitas.EntitasException("Could not set DoNotSave!\n" + this + " already has an entity with DoNotSaveComponent!",
                "You should check if the context already has a doNotSaveEntity before setting it or use context.ReplaceDoNotSave().");
        }
        var entity = CreateEntity();
        entity.AddDoNotSave(newValue);
        return entity;
    }

    /// <summary>
    /// Setting false keeps the entity and the component. Only RemoveDoNotSave makes hasDoNotSave
    /// false again.
    /// </summary>
    public void ReplaceDoNotSave(bool newValue) {
        var entity = doNotSaveEntity;
        if (entity == null) {
            entity = SetDoNotSave(newValue);
        } else {
            entity.ReplaceDoNotSave(newValue);
        }
    }

    /// <summary>
    /// Throws when DoNotSave is absent, as the entity getter is then null.
    /// </summary>
    public void RemoveDoNotSave() {
        doNotSaveEntity.Destroy();
    }

    public UserStateEntity energyAdTimesEntity { get { return GetGroup(UserStateMatcher.EnergyAdTimes).GetSingleEntity(); } }

    public EnergyAdTimesComponent energyAdTimes { get { return energyAdTimesEntity.energyAdTimes; } }

    public bool hasEnergyAdTimes { get { return energyAdTimesEntity != null; } }

    /// <summary>
    /// Takes a long, unlike SetCoinAdTimes, which takes an int.
    /// </summary>
    public UserStateEntity SetEnergyAdTimes(long newValue) {
        if (hasEnergyAdTimes) {
            throw new Entitas.EntitasException("Could not set EnergyAdTimes!\n" + this + " already has an entity with EnergyAdTimesComponent!",
                "You should check if the context already has a energyAdTimesEntity before setting it or use context.ReplaceEnergyAdTimes().");
        }
        var entity = CreateEntity();
        entity.AddEnergyAdTimes(newValue);
        return entity;
    }

    /// <summary>
    /// Creates the entity on first use and afterwards only replaces the value, so repeated calls
    /// never throw for a duplicate.
    /// </summary>
    public void ReplaceEnergyAdTimes(long newValue) {
        var entity = energyAdTimesEntity;
        if (entity == null) {
            entity = SetEnergyAdTimes(newValue);
        } else {
            entity.ReplaceEnergyAdTimes(newValue);
        }
    }

    /// <summary>
    /// Removes energy ad times by destroying its entity. A later ReplaceEnergyAdTimes creates a
    /// fresh one.
    /// </summary>
    public void RemoveEnergyAdTimes() {
        energyAdTimesEntity.Destroy();
    }

    /// <summary>
    /// Returns null when absent and throws if two entities somehow hold EnergyAdWatchTime.
    /// </summary>
    public UserStateEntity energyAdWatchTimeEntity { get { return GetGroup(UserStateMatcher.EnergyAdWatchTime).GetSingleEntity(); } }

    public EnergyAdWatchTimeComponent energyAdWatchTime { get { return energyAdWatchTimeEntity.energyAdWatchTime; } }

    public bool hasEnergyAdWatchTime { get { return energyAdWatchTimeEntity != null; } }

    /// <summary>
    /// Stores a long, and throws when an entity already has the component.
    /// </summary>
    public UserStateEntity SetEnergyAdWatchTime(long newValue) {
        if (hasEnergyAdWatchTime) {
            throw new Entitas.EntitasException("Could not set EnergyAdWatchTime!\n" + this + " already has an entity with EnergyAdWatchTimeComponent!",
                "You should check if the context already has a energyAdWatchTimeEntity before setting it or use context.ReplaceEnergyAdWatchTime().");
        }
        var entity = CreateEntity();
        entity.AddEnergyAdWatchTime(newValue);
        return entity;
    }

    /// <summary>
    /// With an entity holding 100, ReplaceEnergyAdWatchTime(200) leaves that entity in place with
    /// 200.
    /// </summary>
    public void ReplaceEnergyAdWatchTime(long newValue) {
        var entity = energyAdWatchTimeEntity;
        if (entity == null) {
            entity = SetEnergyAdWatchTime(newValue);
        } else {
            entity.ReplaceEnergyAdWatchTime(newValue);
        }
    }

    public void RemoveEnergyAdWatchTime() {
        energyAdWatchTimeEntity.Destroy();
    }

    /// <summary>
    /// Each read runs GetSingleEntity again. Checking hasEnergy and then reading energy does the
    /// lookup twice; a local, as the Replace methods use, does it once.
    /// </summary>
    public UserStateEntity energyEntity { get { return GetGroup(UserStateMatcher.Energy).GetSingleEntity(); } }

    public EnergyComponent energy { get { return energyEntity.energy; } }

    public bool hasEnergy { get { return energyEntity != null; } }

    /// <summary>
    /// Stores an int on a new entity. Use ReplaceEnergy when an energy entity may already exist.
    /// </summary>
    public UserStateEntity SetEnergy(int newValue) {
        if (hasEnergy) {
            throw new Entitas.EntitasException("Could not set Energy!\n" + this + " already has an entity with EnergyComponent!",
                "You should check if the context already has a energyEntity before setting it or use context.ReplaceEnergy().");
        }
        var entity = CreateEntity();
        entity.AddEnergy(newValue);
        return entity;
    }

    /// <summary>
    /// With energy at 5, ReplaceEnergy(4) sets it to 4 on the same entity. With no entity, it
    /// creates one holding 4.
    /// </summary>
    public void ReplaceEnergy(int newValue) {
        var entity = energyEntity;
        if (entity == null) {
            entity = SetEnergy(newValue);
        } else {
            entity.ReplaceEnergy(newValue);
        }
    }

    /// <summary>
    /// Throws when no energy entity exists.
    /// </summary>
    public void RemoveEnergy() {
        energyEntity.Destroy();
    }

    public UserStateEntity energyTimestampEntity { get { return GetGroup(UserStateMatcher.EnergyTimestamp).GetSingleEntity(); } }

    public EnergyTimestampComponent energyTimestamp { get { return energyTimestampEntity.energyTimestamp; } }

    public bool hasEnergyTimestamp { get { return energyTimestampEntity != null; } }

    /// <summary>
    /// Stores a long, and throws if the context already has an EnergyTimestamp entity.
    /// </summary>
    public UserStateEntity SetEnergyTimestamp(long newValue) {
        if (hasEnergyTimestamp) {
            throw new Entitas.EntitasException("Could not set EnergyTimestamp!\n" + this + " already has an entity with EnergyTimestampComponent!",
                "You should check if the context already has a energyTimestampEntity before setting it or use context.ReplaceEnergyTimestamp().");
        }
        var entity = CreateEntity();
        entity.AddEnergyTimestamp(newValue);
        return entity;
    }

    /// <summary>
    /// The same upsert as ReplaceEnergy, over a long value.
    /// </summary>
    public void ReplaceEnergyTimestamp(long newValue) {
        var entity = energyTimestampEntity;
        if (entity == null) {
            entity = SetEnergyTimestamp(newValue);
        } else {
            entity.ReplaceEnergyTimestamp(newValue);
        }
    }

    /// <summary>
    /// Destroys the entity, so hasEnergyTimestamp reads false until the value is set again.
    /// </summary>
    public void RemoveEnergyTimestamp() {
        energyTimestampEntity.Destroy();
    }

    public UserStateEntity keyTypesPlayedEntity { get { return GetGroup(UserStateMatcher.KeyTypesPlayed).GetSingleEntity(); } }

    public KeyTypesPlayedComponent keyTypesPlayed { get { return keyTypesPlayedEntity.keyTypesPlayed; } }

    public bool hasKeyTypesPlayed { get { return keyTypesPlayedEntity != null; } }

    /// <summary>
    /// An int value on a new entity. Throws if one already exists.
    /// </summary>
    public UserStateEntity SetKeyTypesPlayed(int newValue) {
        if (hasKeyTypesPlayed) {
            throw new Entitas.EntitasException("Could not set KeyTypesPlayed!\n" + this + " already has an entity with KeyTypesPlayedComponent!",
                "You should check if the context already has a keyTypesPlayedEntity before setting it or use context.ReplaceKeyTypesPlayed().");
        }
        var entity = CreateEntity();
        entity.AddKeyTypesPlayed(newValue);
        return entity;
    }

    /// <summary>
    /// Whether or not an entity existed before, exactly one entity holds KeyTypesPlayed afterwards.
    /// </summary>
    public void ReplaceKeyTypesPlayed(int newValue) {
        var entity = keyTypesPlayedEntity;
        if (entity == null) {
            entity = SetKeyTypesPlayed(newValue);
        } else {
            entity.ReplaceKeyTypesPlayed(newValue);
        }
    }

    /// <summary>
    /// Throws when no entity holds the component.
    /// </summary>
    public void RemoveKeyTypesPlayed() {
        keyTypesPlayedEntity.Destroy();
    }

    public UserStateEntity loginRewardTimeEntity { get { return GetGroup(UserStateMatcher.LoginRewardTime).GetSingleEntity(); } }

    public LoginRewardTimeComponent loginRewardTime { get { return loginRewardTimeEntity.loginRewardTime; } }

    public bool hasLoginRewardTime { get { return loginRewardTimeEntity != null; } }

    /// <summary>
    /// A long value. Throws on a second call without a Remove in between.
    /// </summary>
    public UserStateEntity SetLoginRewardTime(long newValue) {
        if (hasLoginRewardTime) {
            throw new Entitas.EntitasException("Could not set LoginRewardTime!\n" + this + " already has an entity with LoginRewardTimeComponent!",
                "You should check if the context already has a loginRewardTimeEntity before setting it or use context.ReplaceLoginRewardTime().");
        }
        var entity = CreateEntity();
        entity.AddLoginRewardTime(newValue);
        return entity;
    }

    /// <summary>
    /// Creates the entity on first use and afterwards only replaces its value.
    /// </summary>
    public void ReplaceLoginRewardTime(long newValue) {
        var entity = loginRewardTimeEntity;
        if (entity == null) {
            entity = SetLoginRewardTime(newValue);
        } else {
            entity.ReplaceLoginRewardTime(newValue);
        }
    }

    /// <summary>
    /// Destroys the entity that carries the component, together with anything else on it.
    /// </summary>
    public void RemoveLoginRewardTime() {
        loginRewardTimeEntity.Destroy();
    }

    public UserStateEntity luckyBoxEntity { get { return GetGroup(UserStateMatcher.LuckyBox).GetSingleEntity(); } }

    public LuckyBoxComponent luckyBox { get { return luckyBoxEntity.luckyBox; } }

    /// <summary>
    /// Presence, not value. This stays true after ReplaceLuckyBox(false).
    /// </summary>
    public bool hasLuckyBox { get { return luckyBoxEntity != null; } }

    /// <summary>
    /// A bool on a new entity. Throws when one already exists.
    /// </summary>
    public UserStateEntity SetLuckyBox(bool newValue) {
        if (hasLuckyBox) {
            throw new Entitas.EntitasException("Could not set LuckyBox!\n" + this + " already has an entity with LuckyBoxComponent!",
                "You should check if the context already has a luckyBoxEntity before setting it or use context.ReplaceLuckyBox().");
        }
        var entity = CreateEntity();
        entity.AddLuckyBox(newValue);
        return entity;
    }

    /// <summary>
    /// Keeps the entity for both true and false. Only RemoveLuckyBox makes hasLuckyBox false.
    /// </summary>
    public void ReplaceLuckyBox(bool newValue) {
        var entity = luckyBoxEntity;
        if (entity == null) {
            entity = SetLuckyBox(newValue);
        } else {
            entity.ReplaceLuckyBox(newValue);
        }
    }

    /// <summary>
    /// Throws when no LuckyBox entity exists.
    /// </summary>
    public void RemoveLuckyBox() {
        luckyBoxEntity.Destroy();
    }

    public UserStateEntity mp3DelayEntity { get { return GetGroup(UserStateMatcher.Mp3Delay).GetSingleEntity(); } }

    public Mp3DelayComponent mp3Delay { get { return mp3DelayEntity.mp3Delay; } }

    public bool hasMp3Delay { get { return mp3DelayEntity != null; } }

    /// <summary>
    /// An int value. Throws if the context already has a Mp3Delay entity.
    /// </summary>
    public UserStateEntity SetMp3Delay(int newValue) {
        if (hasMp3Delay) {
            throw new Entitas.EntitasException("Could not set Mp3Delay!\n" + this + " already has an entity with Mp3DelayComponent!",
                "You should check if the context already has a mp3DelayEntity before setting it or use context.ReplaceMp3Delay().");
        }
        var entity = CreateEntity();
        entity.AddMp3Delay(newValue);
        return entity;
    }

    /// <summary>
    /// With no entity, ReplaceMp3Delay(500) creates one holding 500. Otherwise it replaces the
    /// value on the existing entity.
    /// </summary>
    public void ReplaceMp3Delay(int newValue) {
        var entity = mp3DelayEntity;
        if (entity == null) {
            entity = SetMp3Delay(newValue);
        } else {
            entity.ReplaceMp3Delay(newValue);
        }
    }

    /// <summary>
    /// Throws when absent, since the getter yields null.
    /// </summary>
    public void RemoveMp3Delay() {
        mp3DelayEntity.Destroy();
    }

    public UserStateEntity regTimeEntity { get { return GetGroup(UserStateMatcher.RegTime).GetSingleEntity(); } }

    public RegTimeComponent regTime { get { return regTimeEntity.regTime; } }

    public bool hasRegTime { get { return regTimeEntity != null; } }

    /// <summary>
    /// Stores a long. Throws on a second set.
    /// </summary>
    public UserStateEntity SetRegTime(long newValue) {
        if (hasRegTime) {
            throw new Entitas.EntitasException("Could not set RegTime!\n" + this + " already has an entity with RegTimeComponent!",
                "You should check if the context already has a regTimeEntity before setting it or use context.ReplaceRegTime().");
        }
        var entity = CreateEntity();
        entity.AddRegTime(newValue);
        return entity;
    }

    /// <summary>
    /// Makes the entity if missing; otherwise the existing entity gets the new long.
    /// </summary>
    public void ReplaceRegTime(long newValue) {
        var entity = regTimeEntity;
        if (entity == null) {
            entity = SetRegTime(newValue);
        } else {
            entity.ReplaceRegTime(newValue);
        }
    }

    /// <summary>
    /// Removes the value by destroying its whole entity.
    /// </summary>
    public void RemoveRegTime() {
        regTimeEntity.Destroy();
    }

    public UserStateEntity totalPlayTimesEntity { get { return GetGroup(UserStateMatcher.TotalPlayTimes).GetSingleEntity(); } }

    public TotalPlayTimesComponent totalPlayTimes { get { return totalPlayTimesEntity.totalPlayTimes; } }

    public bool hasTotalPlayTimes { get { return totalPlayTimesEntity != null; } }

    /// <summary>
    /// An int on a new entity. Throws when one already exists.
    /// </summary>
    public UserStateEntity SetTotalPlayTimes(int newValue) {
        if (hasTotalPlayTimes) {
            throw new Entitas.EntitasException("Could not set TotalPlayTimes!\n" + this + " already has an entity with TotalPlayTimesComponent!",
                "You should check if the context already has a totalPlayTimesEntity before setting it or use context.ReplaceTotalPlayTimes().");
        }
        var entity = CreateEntity();
        entity.AddTotalPlayTimes(newValue);
        return entity;
    }

    /// <summary>
    /// With the count at 9, ReplaceTotalPlayTimes(10) changes the same entity to 10. With no
    /// entity, it creates one holding 10.
    /// </summary>
    public void ReplaceTotalPlayTimes(int newValue) {
        var entity = totalPlayTimesEntity;
        if (entity == null) {
            entity = SetTotalPlayTimes(newValue);
        } else {
            entity.ReplaceTotalPlayTimes(newValue);
        }
    }

    /// <summary>
    /// Throws when no entity holds TotalPlayTimes.
    /// </summary>
    public void RemoveTotalPlayTimes() {
        totalPlayTimesEntity.Destroy();
    }

    public UserStateEntity totalStarsEntity { get { return GetGroup(UserStateMatcher.TotalStars).GetSingleEntity(); } }

    public TotalStarsComponent totalStars { get { return totalStarsEntity.totalStars; } }

    public bool hasTotalStars { get { return totalStarsEntity != null; } }

    /// <summary>
    /// An int value. Throws if TotalStars is already set.
    /// </summary>
    public UserStateEntity SetTotalStars(int newValue) {
        if (hasTotalStars) {
            throw new Entitas.EntitasException("Could not set TotalStars!\n" + this + " already has an entity with TotalStarsComponent!",
                "You should check if the context already has a totalStarsEntity before setting it or use context.ReplaceTotalStars().");
        }
        var entity = CreateEntity();
        entity.AddTotalStars(newValue);
        return entity;
    }

    /// <summary>
    /// Creates the entity if missing; otherwise replaces the value in place.
    /// </summary>
    public void ReplaceTotalStars(int newValue) {
        var entity = totalStarsEntity;
        if (entity == null) {
            entity = SetTotalStars(newValue);
        } else {
            entity.ReplaceTotalStars(newValue);
        }
    }

    /// <summary>
    /// Destroys the entity. A later SetTotalStars then succeeds again.
    /// </summary>
    public void RemoveTotalStars() {
        totalStarsEntity.Destroy();
    }

    public UserStateEntity trialListenEntity { get { return GetGroup(UserStateMatcher.TrialListen).GetSingleEntity(); } }

    public TrialListenComponent trialListen { get { return trialListenEntity.trialListen; } }

    /// <summary>
    /// True whenever the entity exists, even when it holds false.
    /// </summary>
    public bool hasTrialListen { get { return trialListenEntity != null; } }

    /// <summary>
    /// A bool on a new entity. Throws when one already exists.
    /// </summary>
    public UserStateEntity SetTrialListen(bool newValue) {
        if (hasTrialListen) {
            throw new Entitas.EntitasException("Could not set TrialListen!\n" + this + " already has an entity with TrialListenComponent!",
                "You should check if the context already has a trialListenEntity before setting it or use context.ReplaceTrialListen().");
        }
        var entity = CreateEntity();
        entity.AddTrialListen(newValue);
        return entity;
    }

    /// <summary>
    /// Keeps the entity for both values.
    /// </summary>
    public void ReplaceTrialListen(bool newValue) {
        var entity = trialListenEntity;
        if (entity == null) {
            entity = SetTrialListen(newValue);
        } else {
            entity.ReplaceTrialListen(newValue);
        }
    }

    /// <summary>
    /// Throws when no TrialListen entity exists.
    /// </summary>
    public void RemoveTrialListen() {
        trialListenEntity.Destroy();
    }

    public UserStateEntity userVipFreeEnergyTimeEntity { get { return GetGroup(UserStateMatcher.UserVipFreeEnergyTime).GetSingleEntity(); } }

    public UserVipFreeEnergyTimeComponent userVipFreeEnergyTime { get { return userVipFreeEnergyTimeEntity.userVipFreeEnergyTime; } }

    public bool hasUserVipFreeEnergyTime { get { return userVipFreeEnergyTimeEntity != null; } }

    /// <summary>
    /// A long value. Throws when the component is already present.
    /// </summary>
    public UserStateEntity SetUserVipFreeEnergyTime(long newValue) {
        if (hasUserVipFreeEnergyTime) {
            throw new Entitas.EntitasException("Could not set UserVipFreeEnergyTime!\n" + this + " already has an entity with UserVipFreeEnergyTimeComponent!",
                "You should check if the context already has a userVipFreeEnergyTimeEntity before setting it or use context.ReplaceUserVipFreeEnergyTime().");
        }
        var entity = CreateEntity();
        entity.AddUserVipFreeEnergyTime(newValue);
        return entity;
    }

    /// <summary>
    /// Creates the entity on first use and afterwards only replaces its value.
    /// </summary>
    public void ReplaceUserVipFreeEnergyTime(long newValue) {
        var entity = userVipFreeEnergyTimeEntity;
        if (entity == null) {
            entity = SetUserVipFreeEnergyTime(newValue);
        } else {
            entity.ReplaceUserVipFreeEnergyTime(newValue);
        }
    }

    /// <summary>
    /// Destroys the entity, so hasUserVipFreeEnergyTime becomes false.
    /// </summary>
    public void RemoveUserVipFreeEnergyTime() {
        userVipFreeEnergyTimeEntity.Destroy();
    }

    public UserStateEntity vibrateSettingEntity { get { return GetGroup(UserStateMatcher.VibrateSetting).GetSingleEntity(); } }

    public VibrateSettingComponent vibrateSetting { get { return vibrateSettingEntity.vibrateSetting; } }

    /// <summary>
    /// Measures presence, not the stored bool.
    /// </summary>
    public bool hasVibrateSetting { get { return vibrateSettingEntity != null; } }

    /// <summary>
    /// A bool on a new entity. Throws if one already exists.
    /// </summary>
    public UserStateEntity SetVibrateSetting(bool newValue) {
        if (hasVibrateSetting) {
            throw new Entitas.EntitasException("Could not set VibrateSetting!\n" + this + " already has an entity with VibrateSettingComponent!",
                "You should check if the context already has a vibrateSettingEntity before setting it or use context.ReplaceVibrateSetting().");
        }
        var entity = CreateEntity();
        entity.AddVibrateSetting(newValue);
        return entity;
    }

    /// <summary>
    /// Creates the entity if missing; otherwise replaces the bool on the existing entity.
    /// </summary>
    public void ReplaceVibrateSetting(bool newValue) {
        var entity = vibrateSettingEntity;
        if (entity == null) {
            entity = SetVibrateSetting(newValue);
        } else {
            entity.ReplaceVibrateSetting(newValue);
        }
    }

    /// <summary>
    /// Throws when no VibrateSetting entity exists.
    /// </summary>
    public void RemoveVibrateSetting() {
        vibrateSettingEntity.Destroy();
    }

    public UserStateEntity youtubeDelayEntity { get { return GetGroup(UserStateMatcher.YoutubeDelay).GetSingleEntity(); } }

    public YoutubeDelayComponent youtubeDelay { get { return youtubeDelayEntity.youtubeDelay; } }

    public bool hasYoutubeDelay { get { return youtubeDelayEntity != null; } }

    /// <summary>
    /// An int on a new entity. Throws when one already exists.
    /// </summary>
    public UserStateEntity SetYoutubeDelay(int newValue) {
        if (hasYoutubeDelay) {
            throw new Entitas.EntitasException("Could not set YoutubeDelay!\n" + this + " already has an entity with YoutubeDelayComponent!",
                "You should check if the context already has a youtubeDelayEntity before setting it or use context.ReplaceYoutubeDelay().");
        }
        var entity = CreateEntity();
        entity.AddYoutubeDelay(newValue);
        return entity;
    }

    /// <summary>
    /// With no entity, ReplaceYoutubeDelay(3) creates one holding 3. Otherwise it changes the
    /// existing value.
    /// </summary>
    public void ReplaceYoutubeDelay(int newValue) {
        var entity = youtubeDelayEntity;
        if (entity == null) {
            entity = SetYoutubeDelay(newValue);
        } else {
            entity.ReplaceYoutubeDelay(newValue);
        }
    }

    /// <summary>
    /// Throws when absent. Otherwise the entity and everything on it are destroyed.
    /// </summary>
    public void RemoveYoutubeDelay() {
        youtubeDelayEntity.Destroy();
    }
}
