using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using I2.Loc;
using Sources.Mono.Utils;
using Sources.Mono.Views.Ui.LoginRewardUI;
using Sources.Mono.Views.Ui.MainUI;
using Sources.Mono.Views.Ui.Misc;
using Sources.Mono.Views.Ui.SettingUI;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Energy, coins and ads, the daily reward, settings, analytics, the debug log, sounds and effects.</summary>
public class ServicesTests
{
    const long Minute = 60 * 1000L;
    const string EnergyPanelAsset = "Ui/Misc/EnergyPanel";
    const string DailyCoinAsset = "Ui/LoginRewardUI/DailyCoinPanel";

    [Fact]
    public void EnergyComesBackOnePerRecoveryTimeUpToTheMaximum()
    {
        using (var run = new GameRun())
        {
            var state = run.contexts.userState;
            var main = MainPanelOf(run);
            // Spending from full starts the recovery timer; spending below full leaves it running.
            Spend(run, 2);
            var stamp = state.energyTimestamp.value;
            Assert.InRange(TimeUtils.UtcNowMS() - stamp, 0, 5000);
            Spend(run, 1);
            Assert.Equal(stamp, state.energyTimestamp.value);
            var panel = Open<EnergyPanel>(run, main.OnEnergy, EnergyPanelAsset);
            Assert.StartsWith("00:09:", panel.energyTimeText.text);
            Assert.StartsWith("00:09:", main.energyTimeText.text);

            // Ten minutes on: one energy, and the next is due ten minutes after the first.
            state.ReplaceEnergyTimestamp(stamp - 10 * Minute);
            run.Frames(3);
            Assert.Equal(3, state.energy.value);
            Assert.Equal(stamp, state.energyTimestamp.value);
            Assert.Contains(">3<", panel.energyText.text);
            // An hour on: up to the maximum and no further.
            state.ReplaceEnergyTimestamp(stamp - 60 * Minute);
            run.Frames(5);
            Assert.Equal(5, state.energy.value);
            Assert.Equal("", panel.energyTimeText.text);
            Assert.Equal("", main.energyTimeText.text);
        }
    }

    [Fact]
    public void EnergyAdsGiveEnergyWhileChancesLastAndTheChancesComeBack()
    {
        using (var run = new GameRun())
        {
            var state = run.contexts.userState;
            var main = MainPanelOf(run);
            // At full energy the panel shows a toast instead of the ad.
            Open<EnergyPanel>(run, main.OnEnergy, EnergyPanelAsset).OnAd();
            run.Frames(2);
            Assert.Equal("Your energy is full.", run.View<ToastView>("Ui/Misc/Toast").msgText.text);

            Spend(run, 4);
            // Three chances; the fourth ad finds none left and gives nothing. The panel closes on each reward.
            for (var i = 0; i < 4; i++)
            {
                Open<EnergyPanel>(run, main.OnEnergy, EnergyPanelAsset).OnAd();
                run.Frames(3);
                Assert.Null(run.View<EnergyPanel>(EnergyPanelAsset));
            }
            Assert.Equal(4, state.energy.value);
            Assert.Equal(0, state.energyAdTimes.value);

            // An hour after the first ad one chance is back.
            state.ReplaceEnergyAdWatchTime(state.energyAdWatchTime.value - 60 * Minute);
            run.Frames(3);
            Assert.Equal(1, state.energyAdTimes.value);
        }
    }

    [Fact]
    public void CoinAdsPayByTheChanceLeftUntilUsedUpAndComeBack()
    {
        using (var run = new GameRun())
        {
            var state = run.contexts.userState;
            var main = MainPanelOf(run);
            // Too few coins for a song: its buy button opens the coin panel for that song.
            state.ReplaceCoin(50);
            Cell(main, "City Swing").OnBuy();
            run.Frames(2);
            var coinSong = run.View<CoinSongPanel>("Ui/Misc/CoinSongPanel");
            coinSong.OnAd();
            run.Frames(150);
            Assert.Equal(80, state.coin.value);
            Assert.Equal("80", coinSong.coinText.text);
            coinSong.OnClose();

            main.OnAd();
            run.Frames(3);
            main.OnAd();
            run.Frames(3);
            Assert.Equal(170, state.coin.value);
            Assert.Equal(0, state.coinAdTimes.value);
            // No chance left: no ad.
            main.OnAd();
            run.Frames(3);
            Assert.Equal(170, state.coin.value);
            Assert.StartsWith("00:59:", main.coinAdTimeText.text);

            // An hour after the first ad one chance is back; as the third of three it pays 50.
            state.ReplaceCoinAdWatchTime(state.coinAdWatchTime.value - 60 * Minute);
            run.Frames(3);
            var coinPanel = Open<CoinPanel>(run, main.OnCoin, "Ui/Misc/CoinPanel");
            Assert.Equal("+50", coinPanel.coinAdCoinText.text);
            Assert.Equal("1", coinPanel.coinAdCountText.text);
            coinPanel.OnClose();
            main.OnAd();
            run.Frames(3);
            Assert.Equal(220, state.coin.value);
        }
    }

    [Fact]
    public void InterstitialAfterResultsPlaysForNonVipPlayersOnly()
    {
        using (var run = new GameRun())
        {
            var state = run.contexts.userState;
            run.Frames(3);
            state.ReplaceBattleCounter(3);
            // As the result screen's home and retry buttons show it.
            AdPlayer.ShowInterstitialAd("PlaySongInterAd");
            run.Frames(2);
            // Its close starts the count of battles to the next one again.
            Assert.Equal(0, state.battleCounter.value);

            BecomeVip(run);
            state.ReplaceBattleCounter(3);
            AdPlayer.ShowInterstitialAd("PlaySongInterAd");
            run.Frames(2);
            Assert.Equal(3, state.battleCounter.value);
        }
    }

    [Fact]
    public void DailyRewardOpensOnANewDayAndPaysOncePerDay()
    {
        using (var run = new GameRun())
        {
            // The first start stamps the day; the game starts again the next day.
            run.Frames(60);
            run.contexts.userState.ReplaceLoginRewardTime(TimeUtils.UtcNow() - 86400);
            run.Frames(1);
            run.Restart();
            Assert.True(run.Until(() => run.View<DailyCoinPanel>(DailyCoinAsset) != null));
            Receive(run);
            Assert.Equal(230, run.contexts.userState.coin.value);

            // The same day gives nothing more.
            Trigger(run);
            Assert.Null(run.View<DailyCoinPanel>(DailyCoinAsset));

            // A VIP gets the VIP amount.
            BecomeVip(run);
            run.contexts.userState.ReplaceLoginRewardTime(TimeUtils.UtcNow() - 86400);
            Trigger(run);
            Receive(run);
            Assert.Equal(330, run.contexts.userState.coin.value);
        }
    }

    [Fact]
    public void SettingsShowTheVersionSaveVibrationAndDelaysAndSwitchTheLanguage()
    {
        using (var run = new GameRun())
        {
            var state = run.contexts.userState;
            var main = MainPanelOf(run);
            var log = Log();
            var settings = Open<SettingPanel>(run, main.OnHeadBtn, "Ui/SettingUI/SettingPanel");
            Assert.Equal("1.0.0", settings.txtVersion.text);
            Assert.Equal("English", settings.txtLanguage.text);

            settings.OnShock();
            Assert.False(state.vibrateSetting.value);
            Assert.False(global::Services.Storage.Load<bool>("ShockState"));
            // Turned on it vibrates, when more than 50 ms have passed since the last vibration request.
            settings.OnShock();
            Thread.Sleep(60);
            settings.OnShock();
            settings.OnShock();
            Assert.True(state.vibrateSetting.value);
            Assert.Contains("DeviceUtils vibrateWithType 3", log);

            for (var i = 0; i < 10; i++)
            {
                settings.mp3SliderBar.OnBtnRight();
            }
            Assert.Equal("MP3 : +0.010s", settings.textMp3Delay.text);
            settings.mvSliderBar.OnBtnLeft();
            // Leaving for the languages closes the settings, which saves the delays in ms.
            settings.OnBtnLanguage();
            run.Frames(2);
            Assert.Equal(166, state.mp3Delay.value);
            Assert.Equal(21, state.youtubeDelay.value);

            var languages = run.View<LanguageSettingPanel>("Ui/SettingUI/LanguageSettingPanel");
            Pick(run, languages, 1);
            Assert.Equal("Spanish", LocalizationManager.CurrentLanguage);
            Assert.Equal("Pasos de la Mañana", Cell(main, "Pasos de la Mañana").songNameText.text);
            Pick(run, languages, 0);
            Assert.Equal("English", LocalizationManager.CurrentLanguage);
            Assert.NotNull(Cell(main, "Morning Steps"));

            // Opened again and closed untouched, the settings keep the saved video delay.
            Open<SettingPanel>(run, main.OnHeadBtn, "Ui/SettingUI/SettingPanel").OnClose();
            Assert.Equal(21, state.youtubeDelay.value);
        }
    }

    [Fact]
    public void AnalyticsEventsUserPropertiesAndDeviceCallsReachTheNativeStandIns()
    {
        using (var run = new GameRun())
        {
            run.Frames(3);
            var log = Log();
            run.contexts.analytics.LogEvent("DormezoClickMainSongPlay", new Dictionary<string, object> { { "song_id", "101" } });
            // The device pausing the app logs an event without data: it goes as {}.
            Engine.Pause(true);
            run.contexts.userState.CreateEntity().AddObtainCoin(200, 230, CoinChangeWay.CoinAd);
            run.Frames(2);
            Assert.Contains("EventHelper LogEvent DormezoClickMainSongPlay {\"song_id\":\"101\"}", log);
            Assert.Contains("EventHelper LogEvent DormezoApplicationPause {}", log);
            Assert.Contains("EventHelper user_set {\"latest_coin\":230}", log);
            // An exception is reported once, though both of the game's log handlers see it.
            Debug.LogException(new InvalidOperationException("lost"));
            Assert.Single(log, l => l.StartsWith("EventHelper LogEvent DormezoException"));
            // A plain phone: no notch, no headphones.
            Assert.False(run.contexts.game.isLiuhai);
            Assert.Equal(0, DeviceUtils.getHeadsetType());
        }
    }

    [Fact]
    public void DebugMessagesReachTheLogServiceOnceEach()
    {
        using (var run = new GameRun())
        {
            run.Frames(3);
            var log = new List<string>();
            Application.logMessageReceived += (condition, stackTrace, type) => log.Add(type + " " + condition);
            run.contexts.debug.Log("first");
            run.contexts.debug.Warning("second");
            run.contexts.debug.Error("third");
            run.Frames(2);
            var expected = new[] { "Log first", "Warning second", "Error third" };
            Assert.Equal(expected, log.Where(expected.Contains));
            Assert.Empty(run.contexts.debug.GetEntities());
        }
    }

    [Fact]
    public void SoundsAndEffectsFindTheirSceneObjectsAndPlay()
    {
        using (var run = new GameRun())
        {
            var main = MainPanelOf(run);
            Assert.Same(GameObject.Find("SoundPlayer").GetComponent<SoundPlayer>(), SoundPlayer.Instance);
            main.OnAllSongs();
            // The main panel plays the main effect of the UI effect camera (the phone isn't low-end).
            Assert.Same(GameObject.Find("UIEffectCamera").GetComponent<Camera>(), GameObjectCache.UIEffectCamera);
            Assert.True(UIEffectController.GetInstance().mainUIEffect.activeSelf);

            // A key hit: the track and key effects of its road, and a hit effect from the pool on
            // the foreground canvas.
            AnimationPlayer.PlayTrackAnim(2, KeyType.SINGLE);
            AnimationPlayer.PlayPointAnim(Vector3.zero, KeyType.SINGLE);
            var road = GameObjectCache.TrackGameObject.transform.Find("BattleBgAnim");
            Assert.NotNull(road.Find("TrackAnim2").GetComponent<SkeletonAnimation>().AnimationState.GetCurrent(1));
            Assert.NotNull(road.Find("KeyAnim2").GetComponent<SkeletonAnimation>().AnimationState.GetCurrent(1));
            var hit = GameObjectCache.ForegroundCanvas.GetComponentsInChildren<SkeletonGraphic>(true).Single().gameObject;
            Assert.True(hit.activeSelf);
            Assert.NotNull(hit.GetComponent<SkeletonGraphic>().AnimationState.GetCurrent(1));
            Assert.True(ObjectPoolManager.Instance.PoolDic.ContainsKey(hit.name));
        }
    }

    static MainPanel MainPanelOf(GameRun run)
    {
        run.Frames(5);
        return run.View<MainPanel>("Ui/MainUI/MainPanel");
    }

    static T Open<T>(GameRun run, Action open, string asset) where T : Component
    {
        open();
        run.Frames(2);
        return run.View<T>(asset);
    }

    /// <summary>Spends energy the way a battle start does.</summary>
    static void Spend(GameRun run, int count)
    {
        var energy = run.contexts.userState.energy.value;
        run.contexts.userState.CreateEntity().AddObtainEnergy(energy, energy - count);
        run.Frames(1);
    }

    static SongCellView Cell(MainPanel main, string songName)
    {
        return main.songLists[0].GetComponentsInChildren<SongCellView>(true).FirstOrDefault(c => c.songNameText.text == songName);
    }

    /// <summary>The billing service reports the weekly VIP as bought.</summary>
    static void BecomeVip(GameRun run)
    {
        Engine.SendMessage("GameController", "OnPurchasesInfoUpdate",
            "{\"" + BillingConsts.SkuVipWeekly + "\":{\"isPurchased\":1,\"isPending\":0,\"isAcknowledged\":1}}");
        run.Frames(2);
        Assert.True(run.contexts.billing.isVip);
    }

    static void Trigger(GameRun run)
    {
        run.contexts.ui.CreateEntity().isUITrigger = true;
        run.Frames(3);
    }

    /// <summary>Opens the chest; the coins fly, are credited, and the panel closes.</summary>
    static void Receive(GameRun run)
    {
        run.View<DailyCoinPanel>(DailyCoinAsset).OnReceive();
        Assert.True(run.Until(() => run.View<DailyCoinPanel>(DailyCoinAsset) == null, 400));
        Assert.True(TimeUtils.IsSameDay(TimeUtils.UtcNow(), run.contexts.userState.loginRewardTime.value));
    }

    static void Pick(GameRun run, LanguageSettingPanel panel, int index)
    {
        panel.transform.Find("lang" + index).GetComponent<Button>().onClick.Invoke();
        run.Frames(2);
    }

    static List<string> Log()
    {
        var log = new List<string>();
        Application.logMessageReceived += (condition, stackTrace, type) => log.Add(condition);
        return log;
    }
}
