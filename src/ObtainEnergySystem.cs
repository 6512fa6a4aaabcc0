/*
 * Applies energy change requests from ObtainEnergy entities: it replaces the unique Energy total
 * and reports it, and restarts the recovery timer when energy is spent from a full pool.
 */
using System.Collections.Generic;
using Entitas;
using Sources.Mono.Utils;

public class ObtainEnergySystem : ReactiveSystem<UserStateEntity> {
    private readonly Contexts _contexts;

    public ObtainEnergySystem(Contexts contexts) : base(contexts.userState) {
        this._contexts = contexts;
    }

    protected override ICollector<UserStateEntity> GetTrigger(IContext<UserStateEntity> context) {
        return context.CreateCollector(UserStateMatcher.ObtainEnergy);
    }

    protected override bool Filter(UserStateEntity entity) {
        return entity.hasObtainEnergy;
    }

    protected override void Execute(List<UserStateEntity> entities) {
        foreach (var e in entities) {
            e.isDestroyed = true;
            var oriEnergyCount = e.obtainEnergy.oriEnergyCount;
            var nowEnergyCount = e.obtainEnergy.nowEnergyCount;
            //使用恢复计时器读秒
            if (nowEnergyCount < oriEnergyCount) {
                var nowMS = TimeUtils.UtcNowMS();
                if (_contexts.userState.energy.value >= _contexts.config.maxEnergy.value) {
                    _contexts.userState.ReplaceEnergyTimestamp(nowMS);
                }
            }

            _contexts.userState.ReplaceEnergy(nowEnergyCount);
            AnalyticeUtils.ReportUser_Set("latest_energy", nowEnergyCount);
        }
    }
}
