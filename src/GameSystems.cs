/*
 * Assembles the root feature for the game. Systems run in the order they are added. Data and
 * config loading and user state come first, then UI setup, ad handling and the battle, economy,
 * login and UI stack systems. The generated event systems, debug logging and the generated cleanup
 * systems follow, with cleanup last.
 */
using Entitas;

public class GameSystems : Feature
{
    public GameSystems(Contexts contexts)
    {
        Add(new LoadDataSystem(contexts));
        Add(new ParseConfigAssetSystem(contexts));
        Add(new UserInfoSystem(contexts));
        Add(new UserStateSystem(contexts));
        Add(new SongRecordSystem(contexts));
        Add(new LoadBillingDataSystem(contexts));
        Add(new LinkExistObjectSystem(contexts));
        Add(new InitUISystem(contexts));
        Add(new AnalyticsSystem(contexts));
        // Ad systems come before ObtainCoinSystem and the watch-ad systems, whose request entities
        // they create.
        Add(new AdRewardedSystem(contexts));
        Add(new AdClosedSystem(contexts));
        Add(new PatchAssetUpdateSystem(contexts));
        Add(new BattleStepSystem(contexts));
        Add(new CheckBattleOverSystem(contexts));
        Add(new BattleStateChangeSystem(contexts));
        Add(new VideoSeekToSystem(contexts));
        Add(new VideoSystem(contexts));
        Add(new FavoriteSongSystem(contexts));
        Add(new BuySongSystem(contexts));
        Add(new ObtainCoinSystem(contexts));
        Add(new ObtainStarsSystem(contexts));
        Add(new ObtainEnergySystem(contexts));
        Add(new WatchCoinAdSystem(contexts));
        Add(new WatchEnergyAdSystem(contexts));
        Add(new UserStateTimerSystem(contexts));
        Add(new LoginSystem(contexts));
        Add(new UITriggerSystem(contexts));
        // Removals from the UI child lists run before additions, and both run after
        // UITriggerSystem, so popups it opens are attached in the same frame.
        Add(new RemovePopupSystem(contexts));
        Add(new RemovePanelSystem(contexts));
        Add(new AddPopupSystem(contexts));
        Add(new AddPanelSystem(contexts));
        Add(new GuideSystem(contexts));
        Add(new CheckGuideKeySystem(contexts));
        // This runs after AddPanelSystem, so the guide panel it opens is attached on the next
        // frame.
        Add(new BattleGuideTipsSystem(contexts));

        // Event systems follow the logic systems so listeners see the component values the frame
        // ended with.
        Add(new GameEventSystems(contexts));
        Add(new BattleEventSystems(contexts));
        Add(new KeyEventSystems(contexts));
        Add(new InputEventSystems(contexts));
        Add(new SongListEventSystems(contexts));
        Add(new AssetEventSystems(contexts));
        Add(new UserStateEventSystems(contexts));
        Add(new UserInfoEventSystems(contexts));
        Add(new LoginEventSystems(contexts));
        Add(new SongRecordEventSystems(contexts));
        Add(new BillingEventSystems(contexts));
        Add(new UiEventSystems(contexts));

        Add(new DebugLogSystem(contexts));

        Add(new GameCleanupSystems(contexts));
        Add(new BattleCleanupSystems(contexts));
        Add(new KeyCleanupSystems(contexts));
        Add(new InputCleanupSystems(contexts));
        Add(new UiCleanupSystems(contexts));
        Add(new SongListCleanupSystems(contexts));
        Add(new SongLibCleanupSystems(contexts));
        Add(new UserStateCleanupSystems(contexts));
        Add(new UserInfoCleanupSystems(contexts));
        Add(new SongRecordCleanupSystems(contexts));
    }
}
