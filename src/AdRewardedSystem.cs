/*
 * Reacts to ad-rewarded input entities. Each collected entity is marked destroyed, an
 * AdRewardSignal is dispatched with the first entity's placement id, and the reward for that
 * placement is applied. Coin and energy placements raise one-shot request flags on new user-state
 * entities. Result and lucky-box placements create an ObtainCoin entity going from the current
 * balance to the raised one. The revival placement adds a life and resumes the battle, and battle
 * placements get only the signal.
 */
using System.Collections.Generic;
using deVoid.Utils;
using Entitas;
using Sources.Mono.Utils;

public class AdRewardedSystem : ReactiveSystem<InputEntity>
{
    Contexts _contexts;

    public AdRewardedSystem(Contexts contexts) : base(contexts.input)
    {
        _contexts = contexts;
    }

    protected override bool Filter(InputEntity entity)
    {
        return entity.hasAdRewarded;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(
            InputMatcher.AnyOf(InputMatcher.AdRewarded)
        );
    }

    protected override void Execute(List<InputEntity> entities)
    {
        foreach (var e in entities)
        {
            e.isDestroyed = true;
        }

        var entity = entities[0];
        var coin = _contexts.userState.coin.value;
        int addCoin = 0;
        int newCoin = 0;
        var adPlaceId = entity.adRewarded.adPlaceId;

        // The signal goes out for every placement, including ones the switch does not list, before
        // any reward is applied.
        Signals.Get<AdRewardSignal>().Dispatch(adPlaceId);

        switch (adPlaceId)
        {
            case "MainPanelRewardAd":
            case "CoinPanelRewardAd":
            case "CoinSongPanelRewardAd":
                _contexts.userState.CreateEntity().isDoWatchCoinAd = true;
                _contexts.ui.ReplaceRefreshCoin(false);
                break;
            case "EnergePanelRewardAd":
                _contexts.userState.CreateEntity().isDoWatchEnergyAd = true;
                _contexts.ui.ReplaceRefreshEnergy(false);
                break;
            // Nothing beyond the signal happens for these placements.
            case "BattlePanelRewardAd":
            case "BattleHpPanelRewardAd":
                break;
            case "ResultPanelRewardAd":
                coin = _contexts.userState.coin.value;
                addCoin = _contexts.config.resultAdCoin.value;
                // The ObtainCoin entity carries the old and new totals rather than the delta, e.g.
                // coin 120 and resultAdCoin 30 give (120, 150).
                newCoin = coin + addCoin;
                _contexts.userState.CreateEntity().AddObtainCoin(coin, newCoin, CoinChangeWay.ResultAd);
                _contexts.ui.ReplaceRefreshCoin(false);
                break;
            case "LuckyBoxPanelRewardAd":
                coin = _contexts.userState.coin.value;
                // The lucky box pays double the result reward: with coin 120 and resultAdCoin 30,
                // the new total is 120 + 60 = 180.
                addCoin = 2 * _contexts.config.resultAdCoin.value;
                newCoin = coin + addCoin;
                _contexts.userState.CreateEntity().AddObtainCoin(coin, newCoin, CoinChangeWay.LuckyBoxAd);
                _contexts.ui.ReplaceRefreshCoin(false);
                break;
            case "RevivalPanelRewardAd":
                // Revival applies only while a battle state exists and is not Ready; the life
                // count rises by one, e.g. from 0 to 1.
                if (_contexts.battle.hasBattleState && _contexts.battle.battleState.state != BattleStateComponent.State.Ready)
                {
                    var newLifeValue = _contexts.battle.playerLife.value + 1;
                    _contexts.battle.ReplacePlayerLife(newLifeValue, true);

                    BattleEntity simulator = _contexts.battle.simulatorEntity;
                    if (simulator != null)
                    {
                        Services.Battle.SetCurTime(Services.Battle.GetCurTime());

                        if (simulator.hasVideo)
                        {
                            // The video is sought to the battle clock shifted by the simulator's
                            // start time, e.g. 42 + 5 = 47.
                            var seekTime = Services.Battle.GetCurTime() + simulator.simulator.startTime;
                            _contexts.battle.ReplaceVideoSeekTo(seekTime);
                        }
                        else if (simulator.hasAudio)
                        {
                            _contexts.battle.ReplaceBattleState(BattleStateComponent.State.Ready);
                        }
                    }
                }


                break;
        }
    }
}
