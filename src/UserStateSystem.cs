/*
 * Loads the player's state from storage at startup and saves it back when any listed UserState
 * component is added or replaced. Initialize sets the state from defaults or from the stored
 * dictionary. The first Execute after that only turns on autosave. Each later batch writes a full
 * snapshot under the UserState key, unless a DoNotSave flag asks to skip one save.
 */
using System.Collections.Generic;
using Entitas;

public class UserStateSystem : ReactiveSystem<UserStateEntity>, IInitializeSystem {
    private readonly Contexts _contexts;
    /// <summary>
    /// Stays false until the first Execute, so the first batch, which holds the components set
    /// while loading, is not written back.
    /// </summary>
    private bool isAutoSave;

    public UserStateSystem(Contexts contexts) : base(contexts.userState) {
        this._contexts = contexts;
    }

    protected override ICollector<UserStateEntity> GetTrigger(IContext<UserStateEntity> context) {
        return context.CreateCollector(
            UserStateMatcher.Coin.Added(), UserStateMatcher.Energy.Added(), UserStateMatcher.TotalStars.Added(),
            UserStateMatcher.CoinAdTimes.Added(), UserStateMatcher.EnergyAdTimes.Added(),
            UserStateMatcher.RegTime.Added(), UserStateMatcher.BattleCounter.Added(),
            UserStateMatcher.VibrateSetting.Added(), UserStateMatcher.Mp3Delay.Added(),
            UserStateMatcher.YoutubeDelay.Added(), UserStateMatcher.LoginRewardTime.Added(),
            UserStateMatcher.LuckyBox.Added(), UserStateMatcher.KeyTypesPlayed.Added(), UserStateMatcher.TrialListen.Added(),
            UserStateMatcher.TotalPlayTimes.Added(), UserStateMatcher.UserVipFreeEnergyTime.Added()
        );
    }

    protected override bool Filter(UserStateEntity entity) {
        // Accepts every collected entity, because Execute reads the unique components from the
        // context and not from the entities.
        return true;
    }

    protected override void Execute(List<UserStateEntity> entities) {
        if (isAutoSave) {
            // A true DoNotSave skips just this save and is removed, so the next change saves
            // again.
            if (_contexts.userState.hasDoNotSave && _contexts.userState.doNotSave.Value) {
                _contexts.userState.RemoveDoNotSave();
                return;
            }
            // Writes a full snapshot, not just the changed entries; energy_timestamp and the two
            // ad watch times are stored but are not triggers, so their changes are saved only with
            // the next triggered change.
            var tempDic = new Dictionary<string, object>();
            tempDic["coin"] = _contexts.userState.coin.value;
            tempDic["energy"] = _contexts.userState.energy.value;
            tempDic["total_stars"] = _contexts.userState.totalStars.value;
            tempDic["energy_timestamp"] = _contexts.userState.energyTimestamp.value;
            tempDic["coin_ad_times"] = _contexts.userState.coinAdTimes.value;
            tempDic["coin_ad_watch_time"] = _contexts.userState.coinAdWatchTime.value;
            tempDic["energy_ad_times"] = _contexts.userState.energyAdTimes.value;
            tempDic["energy_ad_watch_time"] = _contexts.userState.energyAdWatchTime.value;
            tempDic["reg_time"] = _contexts.userState.regTime.value;
            tempDic["battle_counter"] = _contexts.userState.battleCounter.value;
            tempDic["vibrate_setting"] = _contexts.userState.vibrateSetting.value;
            tempDic["mp3_delay"] = _contexts.userState.mp3Delay.value;
            tempDic["youtube_delay"] = _contexts.userState.youtubeDelay.value;
            tempDic["login_reward_time"] = _contexts.userState.loginRewardTime.value;
            tempDic["luckybox"] = _contexts.userState.luckyBox.value;
            tempDic["keytypes_played"] = _contexts.userState.keyTypesPlayed.value;
            tempDic["trial_listen"] = _contexts.userState.trialListen.value;
            tempDic["total_play_times"] = _contexts.userState.totalPlayTimes.value;
            tempDic["vip_free_energy"] = _contexts.userState.userVipFreeEnergyTime.value;
            Services.Storage.SaveData("UserState", tempDic);
        }
        else {
            isAutoSave = true;
        }
    }

    public void Initialize() {
        // A missing or empty stored dictionary means there is no saved state, so defaults are set
        // up instead.
        var dic = Services.Storage.GetDataWithKey("UserState");
        if (dic == null || dic.Count == 0) {
            UserData.InitUserState();
        }
        else {
            UserData.ReplaceUserState(dic);
        }
    }
}
