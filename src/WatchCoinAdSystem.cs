/*
 * Handles coin ad view requests. For each DoWatchCoinAd entity, if views remain, it picks a reward
 * from the configured list, queues an ObtainCoin request with the CoinAd way, and uses up one
 * view. Watching from a full count also starts the recovery clock that UserStateTimerSystem reads.
 */
using System.Collections.Generic;
using Entitas;
using Sources.Mono.Utils;

public class WatchCoinAdSystem : ReactiveSystem<UserStateEntity> {
    private readonly Contexts _contexts;

    public WatchCoinAdSystem(Contexts contexts) : base(contexts.userState) {
        this._contexts = contexts;
    }

    protected override ICollector<UserStateEntity> GetTrigger(IContext<UserStateEntity> context) {
        return context.CreateCollector(UserStateMatcher.DoWatchCoinAd);
    }

    protected override bool Filter(UserStateEntity entity) {
        return entity.isDoWatchCoinAd;
    }

    protected override void Execute(List<UserStateEntity> entities) {
        foreach (var e in entities) {
            e.isDestroyed = true;
            if (_contexts.userState.coinAdTimes.value > 0) {
                if (_contexts.userState.coinAdTimes.value == _contexts.config.coinAdMaxTimes.value) {
                    var nowMS = TimeUtils.UtcNowMS();
                    _contexts.userState.ReplaceCoinAdWatchTime(nowMS);
                }

                var oriCoinCount = _contexts.userState.coin.value;
                // The index counts views already used: with max 5 and 5 left it is 0, and with 2
                // left it is 3; an index outside the reward list falls back to the first entry.
                var index = _contexts.config.coinAdMaxTimes.value - _contexts.userState.coinAdTimes.value;
                if (index < 0 || index >= _contexts.config.addCoinByWatchAd.value.Count) {
                    index = 0;
                }
                var nowCoinCount = oriCoinCount + _contexts.config.addCoinByWatchAd.value[index];
                _contexts.userState.CreateEntity().AddObtainCoin(oriCoinCount, nowCoinCount, CoinChangeWay.CoinAd);
                _contexts.userState.ReplaceCoinAdTimes(_contexts.userState.coinAdTimes.value - 1);
            }
        }
    }
}
