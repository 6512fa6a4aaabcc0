/*
 * Handles energy ad view requests. When views remain and energy is below max, it uses up one view
 * and queues an ObtainEnergy request that adds the configured amount. The first view from a full
 * count starts the recovery clock read by UserStateTimerSystem.
 */
using System.Collections.Generic;
using Entitas;
using Sources.Mono.Utils;

public class WatchEnergyAdSystem : ReactiveSystem<UserStateEntity> {
    private readonly Contexts _contexts;

    public WatchEnergyAdSystem(Contexts contexts) : base(contexts.userState) {
        this._contexts = contexts;
    }

    protected override ICollector<UserStateEntity> GetTrigger(IContext<UserStateEntity> context) {
        return context.CreateCollector(UserStateMatcher.DoWatchEnergyAd);
    }

    protected override bool Filter(UserStateEntity entity) {
        return entity.isDoWatchEnergyAd;
    }

    protected override void Execute(List<UserStateEntity> entities) {
        foreach (var e in entities) {
            e.isDestroyed = true;
            if (_contexts.userState.energyAdTimes.value > 0
                && _contexts.userState.energy.value < _contexts.config.maxEnergy.value) {
                if (_contexts.userState.energyAdTimes.value == _contexts.config.energyAdMaxTimes.value) {
                    var nowMS = TimeUtils.UtcNowMS();
                    _contexts.userState.ReplaceEnergyAdWatchTime(nowMS);
                }

                _contexts.userState.ReplaceEnergyAdTimes(_contexts.userState.energyAdTimes.value - 1);
                // The amount is added without a cap at maxEnergy: energy 4 with max 5 and a reward
                // of 3 requests 7.
                var nowEnergyCount = _contexts.userState.energy.value + _contexts.config.addEnergyByWatchAd.value;
                var oriEnergyCount = _contexts.userState.energy.value;
                _contexts.userState.CreateEntity().AddObtainEnergy(oriEnergyCount, nowEnergyCount);
            }
        }
    }
}
