/*
 * Drives the whole game through GameRun: it steps frames, finds open views and restarts on the
 * same data folder, checking asset patching, VIP purchases, sign-in and the rank list. Each test
 * calls view handlers the way a tap would, then polls with Until for the state it expects in the
 * Entitas contexts. Local servers from GameRun.Serve supply newer assets or hold posted scores.
 * Native.BillingService and Native.SignInService are set up beforehand to decide how the next
 * purchase or login ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using Entitas;
using Newtonsoft.Json;
using Sources.Mono.Views.Ui.LoadingUI;
using Sources.Mono.Views.Ui.MainUI;
using Sources.Mono.Views.Ui.LoginUI;
using Sources.Mono.Views.Ui.Misc;
using Sources.Mono.Views.Ui.SettingUI;
using Sources.Mono.Views.Ui.SongRankUI;
using UnityEngine;
using Xunit;

public class AccountTests
{
    /// <summary>A server folder with a newer asset list: version 2 of songlib, and of song 102's chart and mp3.</summary>
    static string NewerAssets(string folder)
    {
        // The folder layout matches the bundled resources, so each fetched file sits at the same
        // relative path as its bundled copy.
        Directory.CreateDirectory(Path.Combine(folder, "Configs"));
        Directory.CreateDirectory(Path.Combine(folder, "SongJson"));
        Directory.CreateDirectory(Path.Combine(folder, "Mp3"));
        var resources = Engine.resourcesPath;
        File.WriteAllText(Path.Combine(folder, "manifest.json"), "{\"asset_last_update\":5}");
        // Starts from the bundled asset list, so every other item keeps its bundled version and
        // only the three named here differ.
        var list = JsonConvert.DeserializeObject<Sources.Models.AppVersion.AssetConfigModel>(File.ReadAllText(Path.Combine(resources, "Configs/asset-version.json")));
        foreach (var item in list.items)
        {
            if (item.name == "songlib" || item.name == "json_102" || item.name == "mp3_102")
            {
                item.version = 2;
            }
        }
        File.WriteAllText(Path.Combine(folder, "asset-version.json"), JsonConvert.SerializeObject(list));
        // One song title is changed so the test can tell the patched table from the bundled one by
        // song 102's name.
        File.WriteAllText(Path.Combine(folder, "Configs/songlib.json"), File.ReadAllText(Path.Combine(resources, "Configs/songlib.json")).Replace("River Lights", "River Lights (Live)"));
        // The chart is an exact copy, which is why the stored file is later compared with the
        // bundled bytes.
        File.Copy(Path.Combine(resources, "SongJson/json_102.bytes"), Path.Combine(folder, "SongJson/json_102.bytes"));
        // A 4096-byte zero file is enough; the test only checks that the mp3 arrives.
        File.WriteAllBytes(Path.Combine(folder, "Mp3/mp3_102.mp3"), new byte[4096]);
        return folder;
    }

    /// <summary>The main list's cell of a song list item.</summary>
    static SongCellView Cell(GameRun run, int songIndex)
    {
        // The cell keeps its list index in a private field, so it is read by reflection; true
        // includes inactive cells, and First throws, failing the test, when no cell has the index.
        var index = typeof(SongCellView).GetField("_songIndex", BindingFlags.NonPublic | BindingFlags.Instance);
        return run.View<MainPanel>("Ui/MainUI/MainPanel").songLists[0].GetComponentsInChildren<SongCellView>(true).First(c => (int)index.GetValue(c) == songIndex);
    }

    [Fact]
    public void FetchesNewerTablesAtStartAndNewerSongFilesAtBattleStart()
    {
        // A fresh folder per test keeps downloads and saves from leaking between runs; the server
        // serves its "server" subfolder.
        var data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        // The server is kept outside the using header so it can be disposed early, before the
        // restart; the using disposes it again at the end.
        var server = GameRun.Serve(NewerAssets(Path.Combine(data, "server")));
        using (server)
        using (var run = new GameRun(data))
        {
            var songlib = run.contexts.asset.GetEntityWithAssetId("songlib");
            // patchVersion appearing marks the finished fetch; two more frames pass before the
            // version and name are read.
            Assert.True(run.Until(() => songlib.hasPatchVersion));
            run.Frames(2);
            Assert.Equal(2, songlib.patchVersion.value);
            Assert.Equal("River Lights (Live)", run.contexts.songLib.GetEntityWithSongId("102").name.value);

            // Song 102's chart and mp3 are fetched when its battle starts, the load panel showing
            // the progress; then the battle goes on with them.
            Cell(run, 2).OnPlay();
            // Open waits for the panel and keeps a reference, so its progress text can still be
            // read once the battle is ready.
            var loading = Open<LoadSongPanel>(run, "Ui/LoadingUI/LoadSongPanel");
            var chart = run.contexts.asset.GetEntityWithAssetId("json_102");
            var mp3 = run.contexts.asset.GetEntityWithAssetId("mp3_102");
            Assert.True(run.Until(() => run.contexts.battle.hasBattleState && run.contexts.battle.battleState.state == BattleStateComponent.State.Ready));
            Assert.Equal("100%", loading.progressText.text);
            Assert.Equal(2, chart.patchVersion.value);
            Assert.Equal(2, mp3.patchVersion.value);
            // The fetched chart is stored under Songs with another extension; it must match the
            // bundled bytes exactly, since the server copy was copied from them.
            Assert.Equal(File.ReadAllBytes(Path.Combine(Engine.resourcesPath, "SongJson/json_102.bytes")), File.ReadAllBytes(Path.Combine(run.dataPath, "Songs/json_102.dormezo")));
            Assert.True(File.Exists(Path.Combine(run.dataPath, "Mp3/mp3_102.mp3")));

            // The patched table is kept: a new start reads it with the server gone.
            server.Dispose();
            // With the server gone, the new start cannot fetch, so the patched name has to come
            // from the table kept on disk.
            run.Restart();
            Assert.Equal("River Lights (Live)", run.contexts.songLib.GetEntityWithSongId("102").name.value);
        }
    }

    /// <summary>
    /// Until evaluates the lookup each frame and stores the view it finds; the assert fails if the
    /// view never appears within Until's limit.
    /// </summary>
    static T Open<T>(GameRun run, string asset) where T : Component
    {
        T view = null;
        Assert.True(run.Until(() => (view = run.View<T>(asset)) != null));
        return view;
    }

    [Fact]
    public void BuysVipOnlyWhenPaidAndKeepsItAfterARestart()
    {
        using (var run = new GameRun())
        {
            run.Frames(3);
            run.View<MainPanel>("Ui/MainUI/MainPanel").vipButton.GetComponent<VipButton>().OnVip();
            var shop = Open<VipShopPanel>(run, "Ui/VipUI/VipShopPanel");
            // Buying before the store has told the prices only shows a toast.
            shop.OnWeeklyBtn();
            // Single also checks that exactly one toast opened.
            Assert.Equal("Loading failed.", run.contexts.ui.GetEntitiesWithAsset("Ui/Misc/Toast").Single().message.value);
            // Waiting on the price text shows the store has answered.
            Assert.True(run.Until(() => shop.weeklyText.text == "$1.99 per week"));
            Assert.Equal("$4.99 per month", shop.monthlyText.text);

            // The store leaves a purchase unpaid unless the player pays.
            shop.OnWeeklyBtn();
            // This second weekly press has no payment armed, so the purchase stays pending and VIP
            // is not granted.
            run.Frames(3);
            Assert.False(run.contexts.billing.isVip);
            // Arms only the next purchase, the monthly one, which is why IsMonthlyVip holds after
            // the restore below.
            Native.BillingService.PayNextPurchase();
            shop.OnMonthlyBtn();
            var welcome = Open<VipPanel>(run, "Ui/VipUI/VipPanel");
            Assert.True(run.contexts.billing.isVip);
            // The shop closes once the welcome panel opens.
            Assert.Null(run.View<VipShopPanel>("Ui/VipUI/VipShopPanel"));
            welcome.OnSure();

            run.Restart();
            run.Frames(3);
            Assert.True(run.contexts.billing.isVip);
            Assert.True(run.View<MainPanel>("Ui/MainUI/MainPanel").vipImg.gameObject.activeSelf);
            // Restoring asks the store again: the monthly subscription is still paid.
            run.View<MainPanel>("Ui/MainUI/MainPanel").OnHeadBtn();
            // OnBilling restores purchases, asking the store again after the restart.
            Open<SettingPanel>(run, "Ui/SettingUI/SettingPanel").OnBilling();
            run.Frames(3);
            Assert.True(run.contexts.billing.isVip);
            Assert.True(run.contexts.billing.IsMonthlyVip());
        }
    }

    /// <summary>
    /// Settings opens from the head button on the main panel.
    /// </summary>
    static SettingPanel Settings(GameRun run)
    {
        run.View<MainPanel>("Ui/MainUI/MainPanel").OnHeadBtn();
        return Open<SettingPanel>(run, "Ui/SettingUI/SettingPanel");
    }

    static void LogInWithGoogle(GameRun run)
    {
        Settings(run).OnBtnLogin();
        Open<LoginPanel>(run, "Ui/LoginUI/LoginPanel").OnGoogle();
        // hasUserId is the sign that sign-in finished.
        Assert.True(run.Until(() => run.contexts.userInfo.hasUserId));
    }

    [Fact]
    public void LogsInAfterAFailureLogsOutAndLoadsACloudSave()
    {
        using (var run = new GameRun())
        {
            run.Frames(3);
            // The account is in use on another device: the conflict panel offers Google again.
            Native.SignInService.FailNextLogin("17012");
            // Only the next login fails, so the retry from the conflict panel goes through.
            Settings(run).OnBtnLogin();
            Open<LoginPanel>(run, "Ui/LoginUI/LoginPanel").OnGoogle();
            Open<LoginConflictPanel>(run, "Ui/LoginUI/LoginConflictPanel").OnGoogle();
            Assert.True(run.Until(() => run.contexts.userInfo.hasUserName));
            run.Frames(2);
            Assert.True(run.contexts.login.isLogin);
            Assert.Null(run.View<LoginConflictPanel>("Ui/LoginUI/LoginConflictPanel"));
            Assert.Equal("google player", run.contexts.userInfo.userName.name);

            // The phone keeps the session: at the next start the account is signed in again.
            run.Restart();
            // The avatar is waited on because it is the last user field checked after the restored
            // session.
            Assert.True(run.Until(() => run.contexts.userInfo.hasUserAvatar));
            Assert.True(run.contexts.login.isLogin);
            Assert.Equal("google-player", run.contexts.userInfo.userId.Id);
            Assert.Equal("google player", run.contexts.userInfo.userName.name);
            Assert.Equal("https://assets.songgame.example/avatar/google-player.png", run.contexts.userInfo.userAvatar.avatar);

            // Logging out, confirmed in the message box, drops the account and the local progress, for good.
            run.contexts.userState.ReplaceCoin(450);
            run.View<MainPanel>("Ui/MainUI/MainPanel").songLists[0].GetComponentsInChildren<SongCellView>(false)[0].OnFavorite();
            Settings(run).OnBtnLogout();
            Open<MsgBoxView>(run, "Ui/Misc/MsgBoxView").OnBtn2();
            Assert.True(run.Until(() => !run.contexts.login.isLogin));
            Assert.False(run.contexts.userInfo.hasUserId);
            Assert.Equal(200, run.contexts.userState.coin.value);
            run.Restart();
            run.Frames(3);
            Assert.False(run.contexts.login.isLogin || run.contexts.userInfo.hasUserId);
            Assert.Equal(200, run.contexts.userState.coin.value);
            Assert.Empty(run.contexts.songRecord.GetGroup(SongRecordMatcher.SongRecord).GetEntities());

            // An account saved on another device: the player keeps its progress.
            Native.SignInService.SaveFromOtherDevice("{\"UserInfo\":{\"uid\":\"fb-7\",\"name\":\"Ana\",\"avatar\":\"\"},"
                + "\"UserState\":{\"coin\":999,\"energy\":3,\"total_stars\":12},"
                + "\"SongRecord\":{\"song_records\":{\"102\":{\"score\":700,\"stars\":3,\"isFavorited\":true,\"isPurchased\":false,\"hasPlayed\":true,\"hasHpShowed\":false}}}}");
            // The cloud save set above is loaded once the message box is confirmed; its 999 coins,
            // 12 stars and 700 score reappear in the contexts.
            Settings(run).OnBtnLogin();
            Open<LoginPanel>(run, "Ui/LoginUI/LoginPanel").OnFacebook();
            Open<MsgBoxView>(run, "Ui/Misc/MsgBoxView").OnBtn2();
            run.Frames(2);
            Assert.Equal("fb-7", run.contexts.userInfo.userId.Id);
            Assert.Equal(999, run.contexts.userState.coin.value);
            Assert.Equal(12, run.contexts.userState.totalStars.value);
            Assert.Equal(700, run.contexts.songRecord.GetEntityWithSongRecord("102").songRecord.score);
        }
    }

    /// <summary>Posts a score to the rank service, as the game of another player does.</summary>
    static void PostScore(GameServer server, string songId, string userId, int stars, int score)
    {
        // The token and fields are posted as a form; Result blocks until the reply, and
        // EnsureSuccessStatusCode throws on a non-success status, failing the test.
        var form = new FormUrlEncodedContent(new Dictionary<string, string>
        {
            { "token", "YOUR_RANK_API_TOKEN" }, { "songId", songId }, { "userId", userId }, { "stars", stars.ToString() }, { "score", score.ToString() }
        });
        new HttpClient().PostAsync(server.url + "ranks/ranks/song/update", form).Result.EnsureSuccessStatusCode();
    }

    [Fact]
    public void RankListMergesThePlayersRecordPerDifficulty()
    {
        var data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        // This server has no newer assets; it only keeps the posted ranks.
        using (var server = GameRun.Serve(Path.Combine(data, "server")))
        using (var run = new GameRun(data))
        {
            // For song 102 the server holds 900, 600 and the player's own 500; song 103 holds one
            // 300.
            PostScore(server, "102", "u-anna", 5, 900);
            PostScore(server, "102", "u-ben", 4, 600);
            // The player's own older score, from another device, ranks below the local record.
            PostScore(server, "102", "google-player", 2, 500);
            PostScore(server, "103", "u-ben", 3, 300);
            run.Frames(3);
            LogInWithGoogle(run);
            // A local 102 record of 700 with three stars, added after login, beats the player's
            // 500 on the server.
            run.contexts.songRecord.CreateEntity().AddSongRecord("102", 700, 3, false, false, true, false);

            // List item 5 holds 102 (normal) and 103 (hard): one request each, then the normal tab.
            Cell(run, 5).OnRank();
            // Sorted, the rows read 900, 700 (local), 600 and 500, so the first three uids are the
            // other players and the player.
            var panel = Open<SongRankPanel>(run, "Ui/SongRankUI/SongRankPanel");
            Assert.True(run.Until(() => run.contexts.ui.GetEntities(UiMatcher.SongRankListItem).Length > 0));
            var rows = run.contexts.ui.GetEntities(UiMatcher.SongRankListItem).Select(e => e.songRankListItem).ToList();
            Assert.Equal(new[] { "u-anna", "google-player", "u-ben" }, rows.Take(3).Select(r => r.uid));
            Assert.Equal(new[] { "900", "700", "600", "500" }, rows.Select(r => r.score));
            // The player's older row is already taken by the player: a robot stands in.
            Assert.StartsWith("robot-", rows[3].uid);
            // The test expects the first tab button to be hidden while the normal list shows.
            Assert.False(panel.tabButtons[0].gameObject.activeSelf);

            // The hard tab holds only song 103's single score and shows that song's title.
            panel.OnTabHard();
            rows = run.contexts.ui.GetEntities(UiMatcher.SongRankListItem).Select(e => e.songRankListItem).ToList();
            Assert.Equal("u-ben", rows.Single().uid);
            Assert.Equal("City Swing", panel.songText.text);
        }
    }
}
