/// <summary>
/// Extends the Entitas entity for the config context with typed accessors, so callers read and
/// write each config value through one property and methods rather than raw component indices. Each
/// component kind except Destroyed gets a getter, a has-check and Add, Replace and Remove methods.
/// These fill a component obtained from CreateComponent and pass it to AddComponent or
/// ReplaceComponent at the slot given by ConfigComponentsLookup. Destroyed is a field-less flag
/// exposed as the isDestroyed bool, backed by a shared static instance. The destroyed-listener list
/// also has per-listener add and remove overloads. Add must only be called when the component is
/// absent and Remove only when it is present, while Replace works in both states.
/// </summary>
public sealed class ConfigEntity : Entitas.Entity, IDestroyedEntity {

    /// <summary>
    /// Casts whatever sits in this lookup slot to the component type, so the slot and type must
    /// stay paired. Entitas GetComponent throws when the entity lacks the component, so test
    /// hasAddCoinByWatchAd first when its presence is not guaranteed.
    /// </summary>
    public AddCoinByWatchAdComponent addCoinByWatchAd { get { return (AddCoinByWatchAdComponent)GetComponent(ConfigComponentsLookup.AddCoinByWatchAd); } }
    /// <summary>
    /// Only checks whether the slot at this index is filled. It is the guard to use before reading
    /// the getter or calling RemoveAddCoinByWatchAd, both of which fail on an absent component.
    /// </summary>
    public bool hasAddCoinByWatchAd { get { return HasComponent(ConfigComponentsLookup.AddCoinByWatchAd); } }

    /// <summary>
    /// Use this only on an entity that lacks the component. Entitas AddComponent throws when the
    /// slot is already filled, and ReplaceAddCoinByWatchAd is the form that tolerates both states.
    /// </summary>
    public void AddAddCoinByWatchAd(System.Collections.Generic.List<int> newValue) {
        var index = ConfigComponentsLookup.AddCoinByWatchAd;
        // CreateComponent pops an instance from this index's component pool when one is waiting,
        // and only constructs a new one otherwise. A reused instance still holds whatever it held
        // when it was removed, which is why every field is assigned before the component is
        // attached.
        var component = (AddCoinByWatchAdComponent)CreateComponent(index, typeof(AddCoinByWatchAdComponent));
        // The caller's list reference is stored as-is, with no copy. Later Add or Remove calls on
        // that same list show up through addCoinByWatchAd.value without any replace event firing.
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace is the safe setter when presence is unknown. If the slot is empty it behaves like an
    /// add, and if it is filled the old instance is swapped out and returned to its pool.
    /// </summary>
    public void ReplaceAddCoinByWatchAd(System.Collections.Generic.List<int> newValue) {
        var index = ConfigComponentsLookup.AddCoinByWatchAd;
        // A separate instance is filled rather than editing the attached one in place, so the
        // change goes through ReplaceComponent. That lets groups and reactive systems watching
        // this index see it.
        var component = (AddCoinByWatchAdComponent)CreateComponent(index, typeof(AddCoinByWatchAdComponent));
        component.value = newValue;
        // The previous component is not compared with the new one. Calling this with an equal
        // list, or with the very list already stored, still counts as a replacement.
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws in Entitas if the component is absent. The removed instance is pushed onto this
    /// index's pool, where the next CreateComponent for the same index can pick it up.
    /// </summary>
    public void RemoveAddCoinByWatchAd() {
        RemoveComponent(ConfigComponentsLookup.AddCoinByWatchAd);
    }

    /// <summary>
    /// Holds a single int under the lowercase field name value. Reading it on an entity without the
    /// component fails as described for the first getter.
    /// </summary>
    public AddEnergyByWatchAdComponent addEnergyByWatchAd { get { return (AddEnergyByWatchAdComponent)GetComponent(ConfigComponentsLookup.AddEnergyByWatchAd); } }
    public bool hasAddEnergyByWatchAd { get { return HasComponent(ConfigComponentsLookup.AddEnergyByWatchAd); } }

    /// <summary>
    /// No range check is made here: zero, negative or very large ints are stored exactly as passed.
    /// </summary>
    public void AddAddEnergyByWatchAd(int newValue) {
        var index = ConfigComponentsLookup.AddEnergyByWatchAd;
        var component = (AddEnergyByWatchAdComponent)CreateComponent(index, typeof(AddEnergyByWatchAdComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing with the value already stored still takes a pooled instance and raises a replace.
    /// For example, two calls with 5 in a row produce two replacements, not one.
    /// </summary>
    public void ReplaceAddEnergyByWatchAd(int newValue) {
        var index = ConfigComponentsLookup.AddEnergyByWatchAd;
        var component = (AddEnergyByWatchAdComponent)CreateComponent(index, typeof(AddEnergyByWatchAdComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAddEnergyByWatchAd() {
        RemoveComponent(ConfigComponentsLookup.AddEnergyByWatchAd);
    }

    /// <summary>
    /// This component's field is named Value with a capital V, unlike the value field used by the
    /// other components on this entity. Code reading it must use addLifeAdStartIndex.Value.
    /// </summary>
    public AddLifeAdStartIndexComponent addLifeAdStartIndex { get { return (AddLifeAdStartIndexComponent)GetComponent(ConfigComponentsLookup.AddLifeAdStartIndex); } }
    public bool hasAddLifeAdStartIndex { get { return HasComponent(ConfigComponentsLookup.AddLifeAdStartIndex); } }

    /// <summary>
    /// Stores the int unchanged; nothing here ties it to the length of any list or checks that it
    /// is non-negative.
    /// </summary>
    public void AddAddLifeAdStartIndex(int newValue) {
        var index = ConfigComponentsLookup.AddLifeAdStartIndex;
        var component = (AddLifeAdStartIndexComponent)CreateComponent(index, typeof(AddLifeAdStartIndexComponent));
        // Assigns the capitalised Value field, matching the component's own member name.
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAddLifeAdStartIndex(int newValue) {
        var index = ConfigComponentsLookup.AddLifeAdStartIndex;
        var component = (AddLifeAdStartIndexComponent)CreateComponent(index, typeof(AddLifeAdStartIndexComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAddLifeAdStartIndex() {
        RemoveComponent(ConfigComponentsLookup.AddLifeAdStartIndex);
    }

    /// <summary>
    /// Another single-int setting with the same Add, Replace and Remove contract as the coin and
    /// energy entries above.
    /// </summary>
    public AddLifeByWatchAdComponent addLifeByWatchAd { get { return (AddLifeByWatchAdComponent)GetComponent(ConfigComponentsLookup.AddLifeByWatchAd); } }
    public bool hasAddLifeByWatchAd { get { return HasComponent(ConfigComponentsLookup.AddLifeByWatchAd); } }

    public void AddAddLifeByWatchAd(int newValue) {
        var index = ConfigComponentsLookup.AddLifeByWatchAd;
        var component = (AddLifeByWatchAdComponent)CreateComponent(index, typeof(AddLifeByWatchAdComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not the value was set before, so it suits reloading configuration over an
    /// existing entity.
    /// </summary>
    public void ReplaceAddLifeByWatchAd(int newValue) {
        var index = ConfigComponentsLookup.AddLifeByWatchAd;
        var component = (AddLifeByWatchAdComponent)CreateComponent(index, typeof(AddLifeByWatchAdComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAddLifeByWatchAd() {
        RemoveComponent(ConfigComponentsLookup.AddLifeByWatchAd);
    }

    /// <summary>
    /// Single int read through coinAdMaxTimes.value, with presence checked through
    /// hasCoinAdMaxTimes.
    /// </summary>
    public CoinAdMaxTimesComponent coinAdMaxTimes { get { return (CoinAdMaxTimesComponent)GetComponent(ConfigComponentsLookup.CoinAdMaxTimes); } }
    public bool hasCoinAdMaxTimes { get { return HasComponent(ConfigComponentsLookup.CoinAdMaxTimes); } }

    /// <summary>
    /// Calling this twice on the same entity throws on the second call because the slot is already
    /// filled. A reload should use ReplaceCoinAdMaxTimes instead.
    /// </summary>
    public void AddCoinAdMaxTimes(int newValue) {
        var index = ConfigComponentsLookup.CoinAdMaxTimes;
        var component = (CoinAdMaxTimesComponent)CreateComponent(index, typeof(CoinAdMaxTimesComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceCoinAdMaxTimes(int newValue) {
        var index = ConfigComponentsLookup.CoinAdMaxTimes;
        var component = (CoinAdMaxTimesComponent)CreateComponent(index, typeof(CoinAdMaxTimesComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveCoinAdMaxTimes() {
        RemoveComponent(ConfigComponentsLookup.CoinAdMaxTimes);
    }

    /// <summary>
    /// Int setting that is stored unchanged. Nothing here converts it or relates it to the long
    /// held by energyRecoverTime.
    /// </summary>
    public CoinAdRecoverTimeComponent coinAdRecoverTime { get { return (CoinAdRecoverTimeComponent)GetComponent(ConfigComponentsLookup.CoinAdRecoverTime); } }
    public bool hasCoinAdRecoverTime { get { return HasComponent(ConfigComponentsLookup.CoinAdRecoverTime); } }

    public void AddCoinAdRecoverTime(int newValue) {
        var index = ConfigComponentsLookup.CoinAdRecoverTime;
        var component = (CoinAdRecoverTimeComponent)CreateComponent(index, typeof(CoinAdRecoverTimeComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Accepts any int, including zero or negative values, and announces the change through
    /// ReplaceComponent.
    /// </summary>
    public void ReplaceCoinAdRecoverTime(int newValue) {
        var index = ConfigComponentsLookup.CoinAdRecoverTime;
        var component = (CoinAdRecoverTimeComponent)CreateComponent(index, typeof(CoinAdRecoverTimeComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveCoinAdRecoverTime() {
        RemoveComponent(ConfigComponentsLookup.CoinAdRecoverTime);
    }

    /// <summary>
    /// Holds the list of objects implementing IConfigDestroyedListener registered on this entity.
    /// The per-listener overloads below read and rewrite that list.
    /// </summary>
    public ConfigDestroyedListenerComponent configDestroyedListener { get { return (ConfigDestroyedListenerComponent)GetComponent(ConfigComponentsLookup.ConfigDestroyedListener); } }
    public bool hasConfigDestroyedListener { get { return HasComponent(ConfigComponentsLookup.ConfigDestroyedListener); } }

    /// <summary>
    /// Takes a whole list and throws if a listener list is already attached. To add listeners one
    /// at a time, use the single-listener overload, which works in both states.
    /// </summary>
    public void AddConfigDestroyedListener(System.Collections.Generic.List<IConfigDestroyedListener> newValue) {
        var index = ConfigComponentsLookup.ConfigDestroyedListener;
        var component = (ConfigDestroyedListenerComponent)CreateComponent(index, typeof(ConfigDestroyedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the whole listener list reference. The single-listener overloads also route through
    /// this method, so every list change is announced as a replacement.
    /// </summary>
    public void ReplaceConfigDestroyedListener(System.Collections.Generic.List<IConfigDestroyedListener> newValue) {
        var index = ConfigComponentsLookup.ConfigDestroyedListener;
        var component = (ConfigDestroyedListenerComponent)CreateComponent(index, typeof(ConfigDestroyedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveConfigDestroyedListener() {
        RemoveComponent(ConfigComponentsLookup.ConfigDestroyedListener);
    }

    /// <summary>
    /// Example trace: with no component, a new list [L] is made and Replace attaches it. With an
    /// existing [A], the same list object becomes [A, L] and is reattached in a fresh component. No
    /// duplicate check is made, so adding L twice stores L twice.
    /// </summary>
    public void AddConfigDestroyedListener(IConfigDestroyedListener value) {
        var listeners = hasConfigDestroyedListener
            ? configDestroyedListener.value
            : new System.Collections.Generic.List<IConfigDestroyedListener>();
        // Appends to the list already held by the attached component when one exists, so the
        // stored list is modified in place before the replace.
        listeners.Add(value);
        // Replace rather than Add is used because it succeeds whether or not the component was
        // attached, and it raises the replace event for watchers.
        ReplaceConfigDestroyedListener(listeners);
    }

    /// <summary>
    /// Precondition: the listener component must exist, because configDestroyedListener is read
    /// without a has-check and the getter fails when the slot is empty.
    /// </summary>
    public void RemoveConfigDestroyedListener(IConfigDestroyedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = configDestroyedListener.value;
        // List.Remove drops only the first matching entry and returns false when the listener is
        // not found. That result is ignored, so removing an unknown listener still ends in a
        // replace, or a removal if the list is already empty.
        listeners.Remove(value);
        // Example trace: from [A, B], removing A leaves a count of 1, so the list is replaced.
        // Removing B next leaves a count of 0, so the component is removed and
        // hasConfigDestroyedListener becomes false. With removeComponentWhenEmpty set to false,
        // the empty list stays attached.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveConfigDestroyedListener();
        } else {
            // Also reached when the list is empty but the caller asked to keep the component, so
            // an attached, empty listener list is a valid state.
            ReplaceConfigDestroyedListener(listeners);
        }
    }

    /// <summary>
    /// Single int setting read through dailyCoin.value once hasDailyCoin is true.
    /// </summary>
    public DailyCoinComponent dailyCoin { get { return (DailyCoinComponent)GetComponent(ConfigComponentsLookup.DailyCoin); } }
    public bool hasDailyCoin { get { return HasComponent(ConfigComponentsLookup.DailyCoin); } }

    /// <summary>
    /// Stores the int as passed, with no check against vipDailyCoin or any other setting.
    /// </summary>
    public void AddDailyCoin(int newValue) {
        var index = ConfigComponentsLookup.DailyCoin;
        var component = (DailyCoinComponent)CreateComponent(index, typeof(DailyCoinComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceDailyCoin(int newValue) {
        var index = ConfigComponentsLookup.DailyCoin;
        var component = (DailyCoinComponent)CreateComponent(index, typeof(DailyCoinComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveDailyCoin() {
        RemoveComponent(ConfigComponentsLookup.DailyCoin);
    }

    /// <summary>
    /// The flag is true exactly when the Destroyed component occupies its slot. The component
    /// carries no data, so presence alone is the state.
    /// </summary>
    public bool isDestroyed {
        get { return HasComponent(ConfigComponentsLookup.Destroyed); }
        set {
            // Setting the value it already has does nothing. Without this guard, setting true
            // twice would make AddComponent throw, and setting false on an entity without the flag
            // would make RemoveComponent throw.
            if (value != isDestroyed) {
                var index = ConfigComponentsLookup.Destroyed;
                if (value) {
                    // Each component index has its own pool, so only Destroyed instances
                    // previously removed from this entity are found here.
                    var componentPool = GetComponentPool(index);
                    // A pooled instance is reused when available. Otherwise the shared static
                    // instance is attached, which works because the flag has no fields that could
                    // differ between entities.
                    var component = componentPool.Count > 0 ? componentPool.Pop() : destroyedComponent;
                    AddComponent(index, component);
                } else {
                    // Removing the flag pushes the instance onto this index's pool, so the next
                    // true assignment pops it back instead of using the shared one.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Int setting with the same contract as coinAdMaxTimes: read after hasEnergyAdMaxTimes, and
    /// set with Add only once.
    /// </summary>
    public EnergyAdMaxTimesComponent energyAdMaxTimes { get { return (EnergyAdMaxTimesComponent)GetComponent(ConfigComponentsLookup.EnergyAdMaxTimes); } }
    public bool hasEnergyAdMaxTimes { get { return HasComponent(ConfigComponentsLookup.EnergyAdMaxTimes); } }

    /// <summary>
    /// No bounds are enforced, so a zero or negative count is stored as given.
    /// </summary>
    public void AddEnergyAdMaxTimes(int newValue) {
        var index = ConfigComponentsLookup.EnergyAdMaxTimes;
        var component = (EnergyAdMaxTimesComponent)CreateComponent(index, typeof(EnergyAdMaxTimesComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceEnergyAdMaxTimes(int newValue) {
        var index = ConfigComponentsLookup.EnergyAdMaxTimes;
        var component = (EnergyAdMaxTimesComponent)CreateComponent(index, typeof(EnergyAdMaxTimesComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveEnergyAdMaxTimes() {
        RemoveComponent(ConfigComponentsLookup.EnergyAdMaxTimes);
    }

    /// <summary>
    /// Int setting read through energyAdRecoverTime.value.
    /// </summary>
    public EnergyAdRecoverTimeComponent energyAdRecoverTime { get { return (EnergyAdRecoverTimeComponent)GetComponent(ConfigComponentsLookup.EnergyAdRecoverTime); } }
    public bool hasEnergyAdRecoverTime { get { return HasComponent(ConfigComponentsLookup.EnergyAdRecoverTime); } }

    public void AddEnergyAdRecoverTime(int newValue) {
        var index = ConfigComponentsLookup.EnergyAdRecoverTime;
        var component = (EnergyAdRecoverTimeComponent)CreateComponent(index, typeof(EnergyAdRecoverTimeComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Reattaches on every call, even when the int is unchanged.
    /// </summary>
    public void ReplaceEnergyAdRecoverTime(int newValue) {
        var index = ConfigComponentsLookup.EnergyAdRecoverTime;
        var component = (EnergyAdRecoverTimeComponent)CreateComponent(index, typeof(EnergyAdRecoverTimeComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveEnergyAdRecoverTime() {
        RemoveComponent(ConfigComponentsLookup.EnergyAdRecoverTime);
    }

    /// <summary>
    /// The only setting here typed long, while the other time-like settings are int. Callers must
    /// pass and read a long value.
    /// </summary>
    public EnergyRecoverTimeComponent energyRecoverTime { get { return (EnergyRecoverTimeComponent)GetComponent(ConfigComponentsLookup.EnergyRecoverTime); } }
    public bool hasEnergyRecoverTime { get { return HasComponent(ConfigComponentsLookup.EnergyRecoverTime); } }

    /// <summary>
    /// A long argument is required. Int arguments widen implicitly, but reading
    /// energyRecoverTime.value into an int needs an explicit cast.
    /// </summary>
    public void AddEnergyRecoverTime(long newValue) {
        var index = ConfigComponentsLookup.EnergyRecoverTime;
        var component = (EnergyRecoverTimeComponent)CreateComponent(index, typeof(EnergyRecoverTimeComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceEnergyRecoverTime(long newValue) {
        var index = ConfigComponentsLookup.EnergyRecoverTime;
        var component = (EnergyRecoverTimeComponent)CreateComponent(index, typeof(EnergyRecoverTimeComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveEnergyRecoverTime() {
        RemoveComponent(ConfigComponentsLookup.EnergyRecoverTime);
    }

    /// <summary>
    /// Carries two fields, tid and songName, which are always set together by the Add and Replace
    /// methods below.
    /// </summary>
    public LanguageMusicComponent languageMusic { get { return (LanguageMusicComponent)GetComponent(ConfigComponentsLookup.LanguageMusic); } }
    public bool hasLanguageMusic { get { return HasComponent(ConfigComponentsLookup.LanguageMusic); } }

    /// <summary>
    /// Both arguments are required. There is no way to set only tid or only songName, so to change
    /// one, pass the current value of the other read from languageMusic.
    /// </summary>
    public void AddLanguageMusic(string newTid, System.Collections.Generic.Dictionary<string, string> newSongName) {
        var index = ConfigComponentsLookup.LanguageMusic;
        var component = (LanguageMusicComponent)CreateComponent(index, typeof(LanguageMusicComponent));
        component.tid = newTid;
        // The dictionary reference is stored without copying, and a null dictionary or null tid is
        // accepted, since nothing here checks them.
        component.songName = newSongName;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces both fields at once using a freshly filled instance, never the attached one.
    /// </summary>
    public void ReplaceLanguageMusic(string newTid, System.Collections.Generic.Dictionary<string, string> newSongName) {
        var index = ConfigComponentsLookup.LanguageMusic;
        var component = (LanguageMusicComponent)CreateComponent(index, typeof(LanguageMusicComponent));
        component.tid = newTid;
        component.songName = newSongName;
        ReplaceComponent(index, component);
    }

    public void RemoveLanguageMusic() {
        RemoveComponent(ConfigComponentsLookup.LanguageMusic);
    }

    /// <summary>
    /// Holds a list of LoginRewardConfigModel entries. The list reference is stored directly, so
    /// edits to it elsewhere change what loginReward.value returns.
    /// </summary>
    public LoginRewardComponent loginReward { get { return (LoginRewardComponent)GetComponent(ConfigComponentsLookup.LoginReward); } }
    public bool hasLoginReward { get { return HasComponent(ConfigComponentsLookup.LoginReward); } }

    /// <summary>
    /// An empty list is accepted and stored, so hasLoginReward can be true while the list has no
    /// entries.
    /// </summary>
    public void AddLoginReward(System.Collections.Generic.List<Sources.Models.Config.LoginRewardConfigModel> newValue) {
        var index = ConfigComponentsLookup.LoginReward;
        var component = (LoginRewardComponent)CreateComponent(index, typeof(LoginRewardComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceLoginReward(System.Collections.Generic.List<Sources.Models.Config.LoginRewardConfigModel> newValue) {
        var index = ConfigComponentsLookup.LoginReward;
        var component = (LoginRewardComponent)CreateComponent(index, typeof(LoginRewardComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveLoginReward() {
        RemoveComponent(ConfigComponentsLookup.LoginReward);
    }

    /// <summary>
    /// Single int read through maxEnergy.value. Nothing here compares it with any other energy
    /// setting.
    /// </summary>
    public MaxEnergyComponent maxEnergy { get { return (MaxEnergyComponent)GetComponent(ConfigComponentsLookup.MaxEnergy); } }
    public bool hasMaxEnergy { get { return HasComponent(ConfigComponentsLookup.MaxEnergy); } }

    public void AddMaxEnergy(int newValue) {
        var index = ConfigComponentsLookup.MaxEnergy;
        var component = (MaxEnergyComponent)CreateComponent(index, typeof(MaxEnergyComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Accepts any int, so a reload can lower or raise the maximum, and a zero or negative value is
    /// stored too.
    /// </summary>
    public void ReplaceMaxEnergy(int newValue) {
        var index = ConfigComponentsLookup.MaxEnergy;
        var component = (MaxEnergyComponent)CreateComponent(index, typeof(MaxEnergyComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveMaxEnergy() {
        RemoveComponent(ConfigComponentsLookup.MaxEnergy);
    }

    /// <summary>
    /// Int setting read through obtainCoinPerStar.value.
    /// </summary>
    public ObtainCoinPerStarComponent obtainCoinPerStar { get { return (ObtainCoinPerStarComponent)GetComponent(ConfigComponentsLookup.ObtainCoinPerStar); } }
    public bool hasObtainCoinPerStar { get { return HasComponent(ConfigComponentsLookup.ObtainCoinPerStar); } }

    public void AddObtainCoinPerStar(int newValue) {
        var index = ConfigComponentsLookup.ObtainCoinPerStar;
        var component = (ObtainCoinPerStarComponent)CreateComponent(index, typeof(ObtainCoinPerStarComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// A new instance is attached even when the number is unchanged.
    /// </summary>
    public void ReplaceObtainCoinPerStar(int newValue) {
        var index = ConfigComponentsLookup.ObtainCoinPerStar;
        var component = (ObtainCoinPerStarComponent)CreateComponent(index, typeof(ObtainCoinPerStarComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveObtainCoinPerStar() {
        RemoveComponent(ConfigComponentsLookup.ObtainCoinPerStar);
    }

    /// <summary>
    /// The only setting here typed float. Code reading it gets a float, not an int.
    /// </summary>
    public ObtainCoinResultAdComponent obtainCoinResultAd { get { return (ObtainCoinResultAdComponent)GetComponent(ConfigComponentsLookup.ObtainCoinResultAd); } }
    public bool hasObtainCoinResultAd { get { return HasComponent(ConfigComponentsLookup.ObtainCoinResultAd); } }

    /// <summary>
    /// An int argument converts implicitly. Special float values such as NaN or infinity are stored
    /// unchecked.
    /// </summary>
    public void AddObtainCoinResultAd(float newValue) {
        var index = ConfigComponentsLookup.ObtainCoinResultAd;
        var component = (ObtainCoinResultAdComponent)CreateComponent(index, typeof(ObtainCoinResultAdComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceObtainCoinResultAd(float newValue) {
        var index = ConfigComponentsLookup.ObtainCoinResultAd;
        var component = (ObtainCoinResultAdComponent)CreateComponent(index, typeof(ObtainCoinResultAdComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveObtainCoinResultAd() {
        RemoveComponent(ConfigComponentsLookup.ObtainCoinResultAd);
    }

    /// <summary>
    /// Int setting read through originalCoin.value after hasOriginalCoin.
    /// </summary>
    public OriginalCoinComponent originalCoin { get { return (OriginalCoinComponent)GetComponent(ConfigComponentsLookup.OriginalCoin); } }
    public bool hasOriginalCoin { get { return HasComponent(ConfigComponentsLookup.OriginalCoin); } }

    public void AddOriginalCoin(int newValue) {
        var index = ConfigComponentsLookup.OriginalCoin;
        var component = (OriginalCoinComponent)CreateComponent(index, typeof(OriginalCoinComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Usable both for the first set and for later updates, unlike AddOriginalCoin.
    /// </summary>
    public void ReplaceOriginalCoin(int newValue) {
        var index = ConfigComponentsLookup.OriginalCoin;
        var component = (OriginalCoinComponent)CreateComponent(index, typeof(OriginalCoinComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveOriginalCoin() {
        RemoveComponent(ConfigComponentsLookup.OriginalCoin);
    }

    /// <summary>
    /// Int setting stored exactly as passed.
    /// </summary>
    public ResultAdCoinComponent resultAdCoin { get { return (ResultAdCoinComponent)GetComponent(ConfigComponentsLookup.ResultAdCoin); } }
    public bool hasResultAdCoin { get { return HasComponent(ConfigComponentsLookup.ResultAdCoin); } }

    public void AddResultAdCoin(int newValue) {
        var index = ConfigComponentsLookup.ResultAdCoin;
        var component = (ResultAdCoinComponent)CreateComponent(index, typeof(ResultAdCoinComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Raises a replace on each call, including when the value is unchanged.
    /// </summary>
    public void ReplaceResultAdCoin(int newValue) {
        var index = ConfigComponentsLookup.ResultAdCoin;
        var component = (ResultAdCoinComponent)CreateComponent(index, typeof(ResultAdCoinComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveResultAdCoin() {
        RemoveComponent(ConfigComponentsLookup.ResultAdCoin);
    }

    /// <summary>
    /// Holds a list of ResultInterAdConfigModel entries, stored as the same list reference the
    /// caller passed.
    /// </summary>
    public ResultInterIntervalComponent resultInterInterval { get { return (ResultInterIntervalComponent)GetComponent(ConfigComponentsLookup.ResultInterInterval); } }
    public bool hasResultInterInterval { get { return HasComponent(ConfigComponentsLookup.ResultInterInterval); } }

    /// <summary>
    /// A null or empty list is accepted; nothing here inspects its contents.
    /// </summary>
    public void AddResultInterInterval(System.Collections.Generic.List<Sources.Models.Config.ResultInterAdConfigModel> newValue) {
        var index = ConfigComponentsLookup.ResultInterInterval;
        var component = (ResultInterIntervalComponent)CreateComponent(index, typeof(ResultInterIntervalComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceResultInterInterval(System.Collections.Generic.List<Sources.Models.Config.ResultInterAdConfigModel> newValue) {
        var index = ConfigComponentsLookup.ResultInterInterval;
        var component = (ResultInterIntervalComponent)CreateComponent(index, typeof(ResultInterIntervalComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveResultInterInterval() {
        RemoveComponent(ConfigComponentsLookup.ResultInterInterval);
    }

    /// <summary>
    /// Int setting read through resultInterPlayTimes.value.
    /// </summary>
    public ResultInterPlayTimesComponent resultInterPlayTimes { get { return (ResultInterPlayTimesComponent)GetComponent(ConfigComponentsLookup.ResultInterPlayTimes); } }
    public bool hasResultInterPlayTimes { get { return HasComponent(ConfigComponentsLookup.ResultInterPlayTimes); } }

    public void AddResultInterPlayTimes(int newValue) {
        var index = ConfigComponentsLookup.ResultInterPlayTimes;
        var component = (ResultInterPlayTimesComponent)CreateComponent(index, typeof(ResultInterPlayTimesComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// No check is made against resultInterInterval, so the two can be set in any order.
    /// </summary>
    public void ReplaceResultInterPlayTimes(int newValue) {
        var index = ConfigComponentsLookup.ResultInterPlayTimes;
        var component = (ResultInterPlayTimesComponent)CreateComponent(index, typeof(ResultInterPlayTimesComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveResultInterPlayTimes() {
        RemoveComponent(ConfigComponentsLookup.ResultInterPlayTimes);
    }

    /// <summary>
    /// Int setting read through revivalTimes.value, with no bounds applied.
    /// </summary>
    public RevivalTimesComponent revivalTimes { get { return (RevivalTimesComponent)GetComponent(ConfigComponentsLookup.RevivalTimes); } }
    public bool hasRevivalTimes { get { return HasComponent(ConfigComponentsLookup.RevivalTimes); } }

    public void AddRevivalTimes(int newValue) {
        var index = ConfigComponentsLookup.RevivalTimes;
        var component = (RevivalTimesComponent)CreateComponent(index, typeof(RevivalTimesComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not a revival count was already stored.
    /// </summary>
    public void ReplaceRevivalTimes(int newValue) {
        var index = ConfigComponentsLookup.RevivalTimes;
        var component = (RevivalTimesComponent)CreateComponent(index, typeof(RevivalTimesComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRevivalTimes() {
        RemoveComponent(ConfigComponentsLookup.RevivalTimes);
    }

    /// <summary>
    /// Carries four fields: uid, name, sex and url. All four must be supplied on every Add or
    /// Replace.
    /// </summary>
    public RobotComponent robot { get { return (RobotComponent)GetComponent(ConfigComponentsLookup.Robot); } }
    public bool hasRobot { get { return HasComponent(ConfigComponentsLookup.Robot); } }

    /// <summary>
    /// Any of the strings may be null and sex may be any int, since no values are checked here.
    /// </summary>
    public void AddRobot(string newUid, string newName, int newSex, string newUrl) {
        var index = ConfigComponentsLookup.Robot;
        var component = (RobotComponent)CreateComponent(index, typeof(RobotComponent));
        component.uid = newUid;
        component.name = newName;
        component.sex = newSex;
        component.url = newUrl;
        AddComponent(index, component);
    }

    /// <summary>
    /// No partial update exists. To change only the name, pass robot.uid, robot.sex and robot.url
    /// back in alongside the new name.
    /// </summary>
    public void ReplaceRobot(string newUid, string newName, int newSex, string newUrl) {
        var index = ConfigComponentsLookup.Robot;
        var component = (RobotComponent)CreateComponent(index, typeof(RobotComponent));
        component.uid = newUid;
        component.name = newName;
        component.sex = newSex;
        component.url = newUrl;
        ReplaceComponent(index, component);
    }

    public void RemoveRobot() {
        RemoveComponent(ConfigComponentsLookup.Robot);
    }

    /// <summary>
    /// String setting read through userTerms.value.
    /// </summary>
    public UserTermsComponent userTerms { get { return (UserTermsComponent)GetComponent(ConfigComponentsLookup.UserTerms); } }
    public bool hasUserTerms { get { return HasComponent(ConfigComponentsLookup.UserTerms); } }

    public void AddUserTerms(string newValue) {
        var index = ConfigComponentsLookup.UserTerms;
        var component = (UserTermsComponent)CreateComponent(index, typeof(UserTermsComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// A null or empty string is stored as given, so hasUserTerms says nothing about whether the
    /// text has content.
    /// </summary>
    public void ReplaceUserTerms(string newValue) {
        var index = ConfigComponentsLookup.UserTerms;
        var component = (UserTermsComponent)CreateComponent(index, typeof(UserTermsComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveUserTerms() {
        RemoveComponent(ConfigComponentsLookup.UserTerms);
    }

    /// <summary>
    /// Int setting read through vipCoinAddition.value.
    /// </summary>
    public VipCoinAdditionComponent vipCoinAddition { get { return (VipCoinAdditionComponent)GetComponent(ConfigComponentsLookup.VipCoinAddition); } }
    public bool hasVipCoinAddition { get { return HasComponent(ConfigComponentsLookup.VipCoinAddition); } }

    public void AddVipCoinAddition(int newValue) {
        var index = ConfigComponentsLookup.VipCoinAddition;
        var component = (VipCoinAdditionComponent)CreateComponent(index, typeof(VipCoinAdditionComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Stored unchanged, with no link to obtainCoinPerStar or other coin values made here.
    /// </summary>
    public void ReplaceVipCoinAddition(int newValue) {
        var index = ConfigComponentsLookup.VipCoinAddition;
        var component = (VipCoinAdditionComponent)CreateComponent(index, typeof(VipCoinAdditionComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveVipCoinAddition() {
        RemoveComponent(ConfigComponentsLookup.VipCoinAddition);
    }

    /// <summary>
    /// Int setting read through vipDailyCoin.value, held separately from dailyCoin.
    /// </summary>
    public VipDailyCoinComponent vipDailyCoin { get { return (VipDailyCoinComponent)GetComponent(ConfigComponentsLookup.VipDailyCoin); } }
    public bool hasVipDailyCoin { get { return HasComponent(ConfigComponentsLookup.VipDailyCoin); } }

    public void AddVipDailyCoin(int newValue) {
        var index = ConfigComponentsLookup.VipDailyCoin;
        var component = (VipDailyCoinComponent)CreateComponent(index, typeof(VipDailyCoinComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each call attaches a new component, even for an unchanged number.
    /// </summary>
    public void ReplaceVipDailyCoin(int newValue) {
        var index = ConfigComponentsLookup.VipDailyCoin;
        var component = (VipDailyCoinComponent)CreateComponent(index, typeof(VipDailyCoinComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveVipDailyCoin() {
        RemoveComponent(ConfigComponentsLookup.VipDailyCoin);
    }

    /// <summary>
    /// String setting read through vipDescription.value.
    /// </summary>
    public VipDescriptionComponent vipDescription { get { return (VipDescriptionComponent)GetComponent(ConfigComponentsLookup.VipDescription); } }
    public bool hasVipDescription { get { return HasComponent(ConfigComponentsLookup.VipDescription); } }

    public void AddVipDescription(string newValue) {
        var index = ConfigComponentsLookup.VipDescription;
        var component = (VipDescriptionComponent)CreateComponent(index, typeof(VipDescriptionComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Null or empty text is stored unchecked.
    /// </summary>
    public void ReplaceVipDescription(string newValue) {
        var index = ConfigComponentsLookup.VipDescription;
        var component = (VipDescriptionComponent)CreateComponent(index, typeof(VipDescriptionComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveVipDescription() {
        RemoveComponent(ConfigComponentsLookup.VipDescription);
    }

    /// <summary>
    /// Int setting read through vipFreeEnergyTime.value, unlike the long used by energyRecoverTime.
    /// </summary>
    public VipFreeEnergyTimeComponent vipFreeEnergyTime { get { return (VipFreeEnergyTimeComponent)GetComponent(ConfigComponentsLookup.VipFreeEnergyTime); } }
    public bool hasVipFreeEnergyTime { get { return HasComponent(ConfigComponentsLookup.VipFreeEnergyTime); } }

    public void AddVipFreeEnergyTime(int newValue) {
        var index = ConfigComponentsLookup.VipFreeEnergyTime;
        var component = (VipFreeEnergyTimeComponent)CreateComponent(index, typeof(VipFreeEnergyTimeComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works on an entity with or without the component already attached.
    /// </summary>
    public void ReplaceVipFreeEnergyTime(int newValue) {
        var index = ConfigComponentsLookup.VipFreeEnergyTime;
        var component = (VipFreeEnergyTimeComponent)CreateComponent(index, typeof(VipFreeEnergyTimeComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveVipFreeEnergyTime() {
        RemoveComponent(ConfigComponentsLookup.VipFreeEnergyTime);
    }

    /// <summary>
    /// String setting read through vipPrivacyPolicyUrl.value. Its text is not validated here.
    /// </summary>
    public VipPrivacyPolicyUrlComponent vipPrivacyPolicyUrl { get { return (VipPrivacyPolicyUrlComponent)GetComponent(ConfigComponentsLookup.VipPrivacyPolicyUrl); } }
    public bool hasVipPrivacyPolicyUrl { get { return HasComponent(ConfigComponentsLookup.VipPrivacyPolicyUrl); } }

    public void AddVipPrivacyPolicyUrl(string newValue) {
        var index = ConfigComponentsLookup.VipPrivacyPolicyUrl;
        var component = (VipPrivacyPolicyUrlComponent)CreateComponent(index, typeof(VipPrivacyPolicyUrlComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Any string, including null, is stored as passed.
    /// </summary>
    public void ReplaceVipPrivacyPolicyUrl(string newValue) {
        var index = ConfigComponentsLookup.VipPrivacyPolicyUrl;
        var component = (VipPrivacyPolicyUrlComponent)CreateComponent(index, typeof(VipPrivacyPolicyUrlComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveVipPrivacyPolicyUrl() {
        RemoveComponent(ConfigComponentsLookup.VipPrivacyPolicyUrl);
    }

    /// <summary>
    /// This single instance is shared by every ConfigEntity whose Destroyed pool is empty when
    /// isDestroyed is set to true. That sharing relies on the Destroyed component holding no
    /// per-entity data.
    /// </summary>
    static readonly DestroyedComponent destroyedComponent = new DestroyedComponent();
}
