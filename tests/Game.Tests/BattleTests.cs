using System;
using System.Collections.Generic;
using System.Linq;
using Sources.Mono.Utils;
using Sources.Mono.Views.Ui.BattleUI;
using Sources.Mono.Views.Ui.MainUI;
using Sources.Mono.Views.Ui.ResultUI;
using Sources.Mono.Views.Ui.RevivalUI;
using UnityEngine;
using Xunit;

public class BattleTests
{
    /// <summary>A new run, once the main panel is up.</summary>
    static GameRun Run()
    {
        var run = new GameRun();
        Assert.True(run.Until(() => run.View<MainPanel>("Ui/MainUI/MainPanel") != null));
        return run;
    }

    /// <summary>Taps play on the song list item, as its cell does.</summary>
    static void PlaySong(GameRun run, int listIndex)
    {
        run.View<MainPanel>("Ui/MainUI/MainPanel").gameObject.SendMessage("PlaySong", listIndex);
    }

    static BattlePanel Play(GameRun run, int listIndex)
    {
        PlaySong(run, listIndex);
        return Ready(run);
    }

    /// <summary>Waits for the start button.</summary>
    static BattlePanel Ready(GameRun run)
    {
        BattlePanel panel = null;
        Assert.True(run.Until(() => (panel = run.View<BattlePanel>("Ui/BattleUI/BattlePanel")) != null && panel.startBtn.gameObject.activeSelf));
        Assert.Equal(BattleStateComponent.State.Ready, State(run));
        return panel;
    }

    static BattleStateComponent.State State(GameRun run)
    {
        return run.contexts.battle.battleState.state;
    }

    /// <summary>The screen point on the perfect line in the middle of lane 1..4.</summary>
    static Vector2 Lane(int road)
    {
        var y = GameObjectCache.BackgroundCamera.WorldToScreenPoint(GameObjectCache.PerfectLine.transform.position).y;
        return new Vector2((road - 0.5f) * Screen.width / 4f, y);
    }

    static void Touch(int finger, TouchPhase phase, Vector2 position)
    {
        Engine.touches.Add(new Touch { fingerId = finger, phase = phase, position = position });
    }

    /// <summary>
    /// Plays the song by hand: each key is touched as it reaches the perfect line, the way its
    /// type asks (held, swiped, followed), until the battle leaves Playing.
    /// </summary>
    static void PlayKeys(GameRun run)
    {
        var done = new HashSet<int>();
        var held = new Dictionary<int, Func<bool>>();
        run.Until(() =>
        {
            if (State(run) != BattleStateComponent.State.Playing && held.Count == 0)
                return true;
            foreach (var pair in held.ToList())
            {
                if (pair.Value())
                    held.Remove(pair.Key);
            }
            var perfect = TransformUtils.GetPerfectLineWorldPosZ();
            foreach (var key in run.contexts.key.GetGroup(KeyMatcher.KeyType).GetEntities())
            {
                var index = key.keyIndex.value;
                if (done.Contains(index) || !key.hasView || Math.Abs(key.view.gameObject.transform.position.z - perfect - 20) > 60)
                    continue;
                done.Add(index);
                held[index] = Press(key);
            }
            return false;
        }, 3000);
    }

    /// <summary>Puts a finger down on the key; the answer moves or lifts it each frame and says when it is up.</summary>
    static Func<bool> Press(KeyEntity key)
    {
        var finger = key.keyIndex.value;
        var road = key.keyRoad.value;
        var view = key.view.gameObject;
        Touch(finger, TouchPhase.Began, Lane(road));
        switch (key.keyType.type)
        {
            case KeyType.DOUBLE:
                Touch(finger + 100, TouchPhase.Began, Lane(road + 2));
                return Lift(finger, road);
            case KeyType.SINGLE_SWIPING:
                var side = key.singleSwipingKeyDirect.value ? 1 : -1;
                return Steps(() => Touch(finger, TouchPhase.Moved, Lane(road) + new Vector2(side * 40, 0)), Lift(finger, road));
            case KeyType.LONG:
                var head = view.GetComponent<LongKey>().key;
                return () => !head.activeSelf && Lift(finger, road)();
            case KeyType.LONG_SWIPING:
                return () =>
                {
                    var star = view.GetComponentsInChildren<Transform>(false).FirstOrDefault(t => t.name == "star(Clone)");
                    if (star != null)
                    {
                        Touch(finger, TouchPhase.Moved, Camera.main.WorldToScreenPoint(star.position));
                        return false;
                    }
                    return Lift(finger, road)();
                };
            case KeyType.LINK_KEY_HEADER:
                var last = key.linkKey.keyList.Last().road + 1;
                var link = view.GetComponent<LinkKey>().key;
                return () =>
                {
                    Touch(finger, TouchPhase.Moved, Lane(last));
                    return !link.activeSelf && Lift(finger, last)();
                };
            case KeyType.BEND_KEY_HEADER:
                var bend = view.GetComponent<BendKey>().key;
                return () =>
                {
                    var at = (Vector2)Camera.main.WorldToScreenPoint(bend.transform.position);
                    Touch(finger, TouchPhase.Moved, new Vector2(at.x, Lane(road).y));
                    return !bend.activeSelf && Lift(finger, road)();
                };
            default:
                return Lift(finger, road);
        }
    }

    static Func<bool> Lift(int finger, int road)
    {
        return () =>
        {
            Touch(finger, TouchPhase.Ended, Lane(road));
            return true;
        };
    }

    static Func<bool> Steps(Action first, Func<bool> then)
    {
        var started = false;
        return () =>
        {
            if (started)
                return then();
            first();
            started = true;
            return false;
        };
    }

    static ResultPanel Result(GameRun run)
    {
        ResultPanel result = null;
        Assert.True(run.Until(() => (result = run.View<ResultPanel>("Ui/ResultUI/ResultPanel")) != null, 1200));
        return result;
    }

    static T Popup<T>(GameRun run, string asset) where T : Component
    {
        T view = null;
        Assert.True(run.Until(() => (view = run.View<T>(asset)) != null, 1200));
        return view;
    }

    static void Start(GameRun run, BattlePanel panel)
    {
        panel.DoStartGameAnim();
        Assert.True(run.Until(() => State(run) == BattleStateComponent.State.Playing));
    }

    static int Opened(GameRun run, string asset)
    {
        return run.contexts.ui.GetEntitiesWithAsset(asset).Count(e => !e.isDestroyed);
    }

    [Fact]
    public void StartingASongChecksItsIdAndEnergyThenLoadsTheChartAndAudio()
    {
        using (var run = Run())
        {
            var contexts = run.contexts;
            contexts.battle.ReplaceBattleStep("999", BattleStep.ValidateSongId);
            run.Frames(2);
            Assert.Contains(contexts.ui.GetEntitiesWithAsset("Ui/Misc/Toast"), e => e.message.value == "This song is not available.");
            Assert.True(run.Until(() => Opened(run, "Ui/Misc/Toast") == 0));

            // No energy, no VIP and no free window: the energy panel opens and the song waits.
            contexts.userState.ReplaceEnergy(0);
            contexts.userState.ReplaceEnergyTimestamp(TimeUtils.UtcNowMS());
            PlaySong(run, 3);
            run.Frames(5);
            Assert.Equal(1, Opened(run, "Ui/Misc/EnergyPanel"));
            Assert.Equal(BattleStep.CheckEnerge, contexts.battle.battleStep.Step);
            Assert.Equal(0, Opened(run, "Ui/BattleUI/BattlePanel"));

            contexts.userState.ReplaceEnergy(1);
            var panel = Play(run, 3);
            // The bundled chart and mp3 (asset version 1) are loaded: two sections, and the clip.
            var simulator = contexts.battle.simulatorEntity;
            Assert.Equal(2, simulator.simulator.songModel.section.Length);
            Assert.Equal("mp3_103", simulator.view.gameObject.GetComponent<AudioSource>().clip.name);
            Assert.Empty(contexts.key.GetGroup(KeyMatcher.KeyType).GetEntities());

            panel.DoStartGameAnim();
            Assert.True(run.Until(() => State(run) == BattleStateComponent.State.Playing));
            Assert.Equal(0, contexts.userState.energy.value);
            var types = contexts.key.GetGroup(KeyMatcher.KeyType).GetEntities().Select(k => k.keyType.type).ToList();
            Assert.Equal(8, types.Count);
            Assert.Equal(7, types.Distinct().Count());
            Assert.Equal(9, contexts.battle.totalScore.value);
        }
    }

    [Fact]
    public void PlayingByTouchJudgesEveryKeyTypeAndEndsInTheResult()
    {
        using (var run = Run())
        {
            var contexts = run.contexts;
            // A VIP plays for no energy and gets the VIP coin addition on the result.
            Engine.SendMessage("GameController", "OnPurchasesInfoUpdate", "{\"" + BillingConsts.SkuVipWeekly + "\":{\"isPurchased\":1,\"isPending\":0,\"isAcknowledged\":1}}");
            PlaySong(run, 3);
            // The song has swipe, long swipe, link and bend keys this player never played.
            BattleGuidePanel tips = null;
            Assert.True(run.Until(() => (tips = run.View<BattleGuidePanel>("Ui/BattleUI/BattleGuidePanel")) != null));
            Assert.Equal("Swipe the note.", tips.tipText.str);
            var panel = Ready(run);
            panel.OnSpeed();
            panel.DoStartGameAnim();
            Assert.True(run.Until(() => State(run) == BattleStateComponent.State.Playing));
            Assert.Equal(5, contexts.userState.energy.value);
            // Speed 2 of the song's table: 500 / 1000 * 1.2 units per ms.
            Assert.Equal(0.6f, global::Services.Battle.GetSpeed(), 3);

            PlayKeys(run);
            var battle = contexts.battle;
            Assert.Equal(9, battle.scoreTypeCount.perfectCount);
            Assert.Equal(27, battle.score.value);
            Assert.Equal(9, battle.bestCombo.count);
            Assert.Equal(0, battle.miss.count);
            Assert.Equal(3, battle.playerLife.value);
            Assert.Equal(5, battle.stars.value);
            // Every key type has been played: bits of types 1-6 and 8 (7 is a sub key).
            Assert.Equal(0b10111111, contexts.userState.keyTypesPlayed.value);

            var result = Result(run);
            Assert.Equal(1, contexts.userState.totalPlayTimes.value);
            Assert.Equal(5, contexts.userState.totalStars.value);
            // 5 coins a star, and the VIP's 2 a star.
            Assert.Equal(235, contexts.userState.coin.value);
            // Five stars unlock the lists that need three.
            Assert.Equal(new[] { 4, 5 }, contexts.ui.newSongs.songIndexs.OrderBy(i => i));

            Assert.True(run.Until(() => result.adBtn.interactable, 1200));
            Assert.Equal("9", result.perfectText.text);
            Assert.Equal("27", result.scoreText.text);
            Assert.Equal("25", result.coinText.text);
            result.OnAd();
            // The screen counts up to 5 a star, 20 for the ad and the VIP's 2 a star; the ad pays 20.
            Assert.True(run.Until(() => result.coinText.text == "55"));
            Assert.Equal(255, contexts.userState.coin.value);

            // Home is usable once the buttons have come in.
            Assert.False(result.homeBtn.interactable);
            Assert.True(run.Until(() => result.homeBtn.interactable));
            // Every hit effect has stopped and gone back to its pool.
            var hits = GameObjectCache.ForegroundCanvas.GetComponentsInChildren<BattleParticleStoppedScript>(true);
            Assert.NotEmpty(hits);
            Assert.DoesNotContain(hits, h => h.gameObject.activeSelf);
            result.OnHome();
            Assert.True(run.Until(() => Opened(run, "Ui/ResultUI/ResultPanel") == 0 && Opened(run, "Ui/BattleUI/BattlePanel") == 0));
            Assert.Equal(BattleStateComponent.State.None, State(run));
            Assert.False(contexts.battle.hasSimulator);
        }
    }

    [Fact]
    public void LosingEveryLifeOffersARevivalByAdThenTheResult()
    {
        using (var run = Run())
        {
            var contexts = run.contexts;
            var battle = contexts.battle;
            var lit = new List<string>();
            Action<int, bool> light = (road, on) => lit.Add(road + ":" + on);
            deVoid.Utils.Signals.Get<KeyPanelTouchAnimSignal>().AddListener(light);
            var panel = Play(run, 2);
            Start(run, panel);
            // A touch on an empty lane only lights the lane (the first frame of play starts the music).
            run.Frames(1);
            Touch(1, TouchPhase.Began, Lane(4));
            run.Frames(1);
            Touch(1, TouchPhase.Ended, Lane(4));
            run.Frames(1);
            deVoid.Utils.Signals.Get<KeyPanelTouchAnimSignal>().RemoveListener(light);
            Assert.Equal(new[] { "4:True", "4:False" }, lit);
            Assert.Equal(0, battle.miss.count);
            Assert.Equal(3, battle.playerLife.value);

            // Every key passes untouched: three misses take the three lives.
            Assert.True(run.Until(() => State(run) == BattleStateComponent.State.GameOver));
            Assert.Equal(3, battle.miss.count);
            Assert.Equal(0, battle.playerLife.value);
            var revival = Popup<RevivalPanel>(run, "Ui/RevivalUI/RevivalPanel");
            run.Frames(1);
            Assert.Equal("10", revival.tikText.text);
            run.Frames(70);
            Assert.Equal("9", revival.tikText.text);
            revival.OnAd();
            run.Frames(3);
            Assert.Equal(BattleStateComponent.State.Ready, State(run));
            Assert.Equal(1, battle.playerLife.value);
            Assert.Equal(1, battle.battleRevivalTimes.value);

            // Losing the one life again, with no revival left, goes straight to the result.
            Start(run, panel);
            var result = Result(run);
            Assert.Equal(0, Opened(run, "Ui/RevivalUI/RevivalPanel"));
            Assert.Equal(2, battle.death.count);
            var record = contexts.songRecord.GetEntityWithSongRecord("102").songRecord;
            Assert.True(record.hasPlayed);
            Assert.Equal(1, record.stars);
            Assert.Equal(1, contexts.userState.totalStars.value);
            Assert.Equal(205, contexts.userState.coin.value);

            // Leaving with stars and no ad queues a lucky box for a later result.
            result.OnHome();
            Assert.True(run.Until(() => State(run) == BattleStateComponent.State.None));
            Assert.True(contexts.userState.luckyBox.value);

            // The song has been played, so the extra life is offered at the start; its ad gives one.
            PlaySong(run, 2);
            Popup<BattleHpPanel>(run, "Ui/BattleUI/BattleHpPanel").OnSure();
            Assert.True(run.Until(() => battle.playerLife.value == 4));
            Assert.Equal(1, battle.moreHp.value);
            Start(run, Ready(run));
            // Declining the revival shows the result, where the lucky box waits; its ad pays double.
            Popup<RevivalPanel>(run, "Ui/RevivalUI/RevivalPanel").OnClose();
            result = Result(run);
            record = contexts.songRecord.GetEntityWithSongRecord("102").songRecord;
            Assert.Equal(2, record.stars);
            Popup<LuckyBoxPanel>(run, "Ui/ResultUI/LuckyBoxPanel").OnAd();
            run.Frames(2);
            Assert.Equal(255, contexts.userState.coin.value);
            Assert.False(contexts.userState.luckyBox.value);
            // The buttons come in only after the box has opened.
            run.Frames(120);
            Assert.False(result.homeBtn.interactable);
            Assert.True(run.Until(() => result.homeBtn.interactable));

            // Retry starts the song again from nothing.
            result.OnRetry();
            Ready(run);
            Assert.Equal(0, battle.death.count);
            Assert.Equal(0, battle.miss.count);
            Assert.Equal(0, battle.stars.value);
        }
    }

    [Fact]
    public void ExtraLifeAdPauseContinueAndExitButtonsThenTheFreeEnergyOffer()
    {
        using (var run = Run())
        {
            var battle = run.contexts.battle;
            var panel = Play(run, 2);
            // The battle panel hides the main panel under it.
            Assert.False(run.View<MainPanel>("Ui/MainUI/MainPanel").gameObject.activeSelf);
            // From list 2 on, the life ad and speed buttons show.
            Assert.True(panel.adBtn.gameObject.activeSelf);
            Assert.Equal("+1", panel.adLifeText.text);
            panel.OnAd();
            Assert.True(run.Until(() => battle.playerLife.value == 4));
            Assert.Equal(1, battle.moreHp.value);

            Start(run, panel);
            run.Frames(30);
            panel.OnPause();
            run.Frames(2);
            Assert.Equal(BattleStateComponent.State.Pause, State(run));
            Assert.False(battle.simulatorEntity.hasAudioPlaying);
            var z = battle.mainCameraEntity.position.value.z;
            run.Frames(10);
            Assert.Equal(z, battle.mainCameraEntity.position.value.z);
            Popup<BattlePausePanel>(run, "Ui/BattleUI/BattlePausePanel").OnContinue();
            Assert.True(run.Until(() => State(run) == BattleStateComponent.State.Playing));
            run.Frames(10);
            Assert.True(battle.mainCameraEntity.position.value.z > z);

            // The phone sending the game to the background pauses it; coming back waits for start.
            Engine.Pause(true);
            Assert.Equal(BattleStateComponent.State.Pause, State(run));
            Engine.Pause(false);
            Assert.Equal(BattleStateComponent.State.Ready, State(run));
            Start(run, panel);
            run.Frames(30);

            panel.OnBack();
            Popup<BattleExitPanel>(run, "Ui/BattleUI/BattleExitPanel").OnSure();
            Result(run).OnHome();
            Assert.True(run.Until(() => State(run) == BattleStateComponent.State.None));
            Assert.NotNull(run.View<MainPanel>("Ui/MainUI/MainPanel"));

            // Back home after a first battle, a player without VIP is offered free energy; taking
            // it lets a song start and play with no energy left, charging none.
            Popup<VipFreeEnergyPanel>(run, "Ui/VipUI/VipFreeEnergyPanel").OnSure();
            Assert.NotEqual(0, run.contexts.userState.userVipFreeEnergyTime.value);
            run.contexts.userState.ReplaceEnergy(0);
            Start(run, Play(run, 2));
            Assert.Equal(0, run.contexts.userState.energy.value);
            Assert.Equal(0, Opened(run, "Ui/Misc/EnergyPanel"));
        }
    }

    [Fact]
    public void GuideSongPlaysItselfWithTheHandsShowingTheLanes()
    {
        using (var run = Run())
        {
            var battle = run.contexts.battle;
            var panel = Play(run, 1);
            Start(run, panel);
            Assert.True(battle.isInGuide);
            Assert.True(battle.isAutoPlay);
            Assert.NotNull(Popup<GuideMaskPanel>(run, "Ui/GuideUI/GuideMaskPanel"));
            // The hand shows on the lane of the first key (lane 1) as it comes near, and goes once it is played.
            var hand = GameObject.Find("GuideCanvas").transform.Find("GuideHand1").gameObject;
            Assert.True(run.Until(() => hand.activeSelf));
            Assert.True(run.Until(() => !hand.activeSelf));
            Assert.Equal(1, battle.scoreTypeCount.perfectCount);

            Result(run);
            Assert.Equal(0, battle.miss.count);
            Assert.Equal(0, battle.scoreTypeCount.greatCount + battle.scoreTypeCount.goodCount);
            Assert.Equal(battle.totalScore.value, battle.scoreTypeCount.perfectCount);
            Assert.Equal(5, battle.stars.value);
            Assert.False(battle.isInGuide);
            Assert.False(battle.isAutoPlay);
        }
    }

    [Fact]
    public void VideoSongGetsReadyAndPlaysOnTheVideoPlayersClock()
    {
        using (var run = Run())
        {
            var battle = run.contexts.battle;
            PlaySong(run, 4);
            // The player loads the video at the chart's start; until it reports back, the loading view shows.
            Assert.True(run.Until(() => Opened(run, "Ui/LoadVideo/LoadVideoView") == 1));
            Assert.Equal("vid104", battle.videoId.YoutubeID);
            var panel = Ready(run);
            Assert.Equal(0, Opened(run, "Ui/LoadVideo/LoadVideoView"));
            Assert.Equal(1f, YoutubePlayer.getCurrTime());

            Start(run, panel);
            run.Frames(60);
            // The battle clock follows the video's time, less the chart start and the video delay.
            var played = YoutubePlayer.getCurrTime() - 1f - global::Services.Battle.GetYoutubeDelay();
            Assert.Equal(played, global::Services.Battle.GetCurTime(), 1);

            PlayKeys(run);
            Assert.Equal(5, battle.scoreTypeCount.perfectCount);
            Result(run);
            Assert.Equal(5, battle.stars.value);
        }
    }
}
