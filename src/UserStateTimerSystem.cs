/*
 * Runs on each Execute and handles three timed recoveries: energy, coin ad views and energy ad
 * views. Each counter below its configured max gains one when more than its recover time has
 * passed since its timestamp; the recover time is in seconds, multiplied by 1000 for milliseconds.
 * The timestamp then moves forward by exactly one period, or stays put once the max is reached.
 * Energy changes go through an ObtainEnergy request entity, while the ad counters are replaced
 * directly.
 */
using Entitas;
using Sources.Mono.Utils;

/// <inheritdoc />
public sealed class UserStateTimerSystem : IExecuteSystem {
    private readonly Contexts _contexts;

    /// <inheritdoc />
    public UserStateTimerSystem(Contexts contexts) {
        this._contexts = contexts;
    }

    /// <inheritdoc />
    public void Execute() {
        //自动恢复体力-read
        if (_contexts.userState.hasEnergy && _contexts.userState.hasEnergyTimestamp) {
            if (_contexts.userState.energy.value < _contexts.config.maxEnergy.value) {
                if (TimeUtils.UtcNowMS() - _contexts.userState.energyTimestamp.value
                    > _contexts.config.energyRecoverTime.value * 1000L) {
                    var oriEnergyCount = _contexts.userState.energy.value;
                    var nowEnergyCount = oriEnergyCount + 1;
                    _contexts.userState.CreateEntity().AddObtainEnergy(oriEnergyCount, nowEnergyCount);
                    if (nowEnergyCount < _contexts.config.maxEnergy.value) {
                        // Advancing from the old timestamp rather than from now keeps leftover
                        // time: with a 300 s period and 700 s elapsed, one point is added and the
                        // timestamp moves 300 s, so the next check sees 400 s and adds another.
                        var newTimestamp = _contexts.userState.energyTimestamp.value
                                           + _contexts.config.energyRecoverTime.value * 1000L;
                        _contexts.userState.ReplaceEnergyTimestamp(newTimestamp);
                    }
                }
            }
        }

        //自动恢复可观看金币广告次数
        if (_contexts.userState.hasCoinAdTimes && _contexts.userState.hasCoinAdWatchTime) {
            if (_contexts.userState.coinAdTimes.value < _contexts.config.coinAdMaxTimes.value) {
                if (TimeUtils.UtcNowMS() - _contexts.userState.coinAdWatchTime.value
                    > _contexts.config.coinAdRecoverTime.value * 1000) {
                    _contexts.userState.ReplaceCoinAdTimes(_contexts.userState.coinAdTimes.value + 1);
                    // This reads coinAdTimes after the replace, so it compares the raised count;
                    // at the max the watch time is left alone until WatchCoinAdSystem resets it on
                    // the next view from full.
                    if (_contexts.userState.coinAdTimes.value < _contexts.config.coinAdMaxTimes.value) {
                        var newTimestamp = _contexts.userState.coinAdWatchTime.value
                                           + _contexts.config.coinAdRecoverTime.value * 1000;
                        _contexts.userState.ReplaceCoinAdWatchTime(newTimestamp);
                    }
                }
            }
        }

        //自动恢复可观看体力广告次数
        if (_contexts.userState.hasEnergyAdTimes && _contexts.userState.hasEnergyAdWatchTime) {
            if (_contexts.userState.energyAdTimes.value < _contexts.config.energyAdMaxTimes.value) {
                if (TimeUtils.UtcNowMS() - _contexts.userState.energyAdWatchTime.value
                    > _contexts.config.energyAdRecoverTime.value * 1000) {
                    _contexts.userState.ReplaceEnergyAdTimes(_contexts.userState.energyAdTimes.value + 1);
                    if (_contexts.userState.energyAdTimes.value < _contexts.config.energyAdMaxTimes.value) {
                        var newTimestamp = _contexts.userState.energyAdWatchTime.value
                                           + _contexts.config.energyAdRecoverTime.value * 1000;
                        _contexts.userState.ReplaceEnergyAdWatchTime(newTimestamp);
                    }
                }
            }
        }
    }
}
