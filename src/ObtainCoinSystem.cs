/*
 * Applies coin change requests. Each UserState entity with ObtainCoin carries the old total, the
 * new total and the change way. The system sets the unique Coin to the new total, reports it as a
 * user property and logs a change event to analytics. The request entity is only flagged
 * isDestroyed here.
 */
using System.Collections.Generic;
using Entitas;

public class ObtainCoinSystem : ReactiveSystem<UserStateEntity> {
    private readonly Contexts _contexts;

    public ObtainCoinSystem(Contexts contexts) : base(contexts.userState) {
        this._contexts = contexts;
    }

    protected override ICollector<UserStateEntity> GetTrigger(IContext<UserStateEntity> context) {
        return context.CreateCollector(UserStateMatcher.ObtainCoin);
    }

    protected override bool Filter(UserStateEntity entity) {
        return entity.hasObtainCoin;
    }

    protected override void Execute(List<UserStateEntity> entities) {
        foreach (var e in entities) {
            e.isDestroyed = true;
            var oriCoinCount = e.obtainCoin.oriCoinCount;
            var nowCoinCount = e.obtainCoin.nowCoinCount;
            var useCoinWay = e.obtainCoin.useCoinWay;
            _contexts.userState.ReplaceCoin(nowCoinCount);
            AnalyticeUtils.ReportUser_Set("latest_coin", nowCoinCount);
            // coin_change_value is the signed difference: 120 before and 70 now gives -50.
            var dic = new Dictionary<string, object>() {
                { "coin_change_before", oriCoinCount },
                { "coin_change_now", nowCoinCount },
                { "coin_change_value", nowCoinCount - oriCoinCount },
                { "coin_change_way", useCoinWay.ToString() }
            };
            _contexts.analytics.LogEvent("DormezoCoinChange", dic);
        }
    }
}
