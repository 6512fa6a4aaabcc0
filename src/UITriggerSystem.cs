/*
 * On each UI trigger, marks the triggers destroyed and checks popup conditions in a fixed order:
 * daily login reward, newly unlocked songs, score, then VIP free energy. The || chain stops at the
 * first check that returns true, so one trigger leads to at most one of these popups. A check
 * returns true while its condition holds even if its popup is already open, which keeps later
 * checks from running.
 */
using System.Collections.Generic;
using Entitas;
using Sources.Mono.Utils;
using UnityEngine;

public class UITriggerSystem : ReactiveSystem<UiEntity>
{
    Contexts _contexts;
    bool showScorePanelFlag;
    bool showPushNoticeFlag;

    public UITriggerSystem(Contexts contexts) : base(contexts.ui)
    {
        _contexts = contexts;
        showScorePanelFlag = false;
        showPushNoticeFlag = false;
    }

    protected override ICollector<UiEntity> GetTrigger(IContext<UiEntity> context)
    {
        return context.CreateCollector(
            UiMatcher.UITrigger.Added()
        );
    }

    protected override bool Filter(UiEntity entity)
    {
        return entity.isUITrigger;
    }

    protected override void Execute(List<UiEntity> entities)
    {
        foreach(var e in entities)
        {
            e.isDestroyed = true;
        }

        if( CheckLoginRewardPanel() || CheckUnlockSongsPanel() || CheckScorePanel() || CheckVipFreeEnergyPanel() )
        {
            Debug.Log("UITriggerSystem Execute Show");
        }
    }

    private bool CheckLoginRewardPanel()
    {
        // A zero login reward time means none is stored yet; the first trigger records now and
        // shows nothing.
        var lastLoginTime = _contexts.userState.loginRewardTime.value;
        var time = TimeUtils.UtcNow();
        // The reward panel appears once the stored time falls on a different day from the current
        // UTC time.
        if (lastLoginTime != 0 && !TimeUtils.IsSameDay(lastLoginTime, time))
        {
            var path = "Ui/LoginRewardUI/DailyCoinPanel";
            var views = Contexts.sharedInstance.ui.GetEntitiesWithAsset(path);
            // Looking up views by asset path keeps a second copy of the popup from opening.
            if (views.Count == 0)
            {
                _contexts.ui.Popup(path);
            }
            return true;
        }
        else if (lastLoginTime == 0)
        {
            _contexts.userState.ReplaceLoginRewardTime(TimeUtils.UtcNow());
        }
        return false;
    }

    private bool CheckUnlockSongsPanel()
    {
        // Requires the unique NewSongs component with at least one song index.
        if (_contexts.ui.hasNewSongs && _contexts.ui.newSongs.songIndexs.Count > 0)
        {
            var path = "Ui/UnlockSongUI/UnlockSongsPanel";
            var views = Contexts.sharedInstance.ui.GetEntitiesWithAsset(path);
            if (views.Count == 0)
            {
                _contexts.ui.Popup(path);
            }
            
            return true;
        }
        return false;
    }

    private bool CheckScorePanel()
    {
        return false;
    }


    private bool CheckVipFreeEnergyPanel()
    {
        // Shown only to non-VIP users whose free-energy time is zero, once the battle has a star
        // value of zero or more.
        if( !_contexts.billing.isVip && _contexts.userState.userVipFreeEnergyTime.value == 0 && _contexts.battle.hasStars && _contexts.battle.stars.value >= 0 ) 
        {
            var path = "Ui/VipUI/VipFreeEnergyPanel";
            var views = Contexts.sharedInstance.ui.GetEntitiesWithAsset(path);
            if (views.Count == 0)
            {
                _contexts.ui.Popup(path);
            }
            return true;
        }
        return false;
    }


    private bool CheckPushNotice()
    {
        bool hasKey = Services.Storage.KeyExists("PushNotics");
        if ( !showPushNoticeFlag && !hasKey && _contexts.userState.totalStars.value >= 10 && _contexts.battle.hasStars && _contexts.battle.stars.value == 5 )
        {
            showPushNoticeFlag = true;
            Services.Storage.Save<bool>("PushNotics", false);
            return true;
        }else if( hasKey && !Services.Storage.Load<bool>("PushNotics") )
        {
            Services.Storage.Save<bool>("PushNotics", true);
        }
        return false;
    }


}
