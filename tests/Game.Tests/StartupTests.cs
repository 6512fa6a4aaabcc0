/*
 * Checks what a fresh GameRun holds at start: the asset list, song tables and config in the
 * contexts; the new player's coin and energy; and the main panel filled with songs. It also checks
 * that a pause writes the save, so a change survives Restart.
 */
using System.Linq;
using Sources.Mono.Views.Ui.MainUI;
using Xunit;

public class StartupTests
{
    [Fact]
    public void LoadsTheAssetListAndTheConfigTables()
    {
        using (var run = new GameRun())
        {
            var contexts = run.contexts;
            // The songlib asset is expected at local version 1.
            Assert.Equal(1, contexts.asset.GetEntityWithAssetId("songlib").localVersion.value);
            Assert.Equal("River Lights", contexts.songLib.GetEntityWithSongId("102").name.value);
            Assert.Equal(4, contexts.songLib.GetEntities().Length);
            // Song list 5 holds songs 102 and 103, stored as numbers.
            Assert.Equal(new[] { 102, 103 }, contexts.songList.GetEntityWithSongListItem(5).songListItem.songs);
            Assert.Equal(5, contexts.config.maxEnergy.value);
            Assert.Equal(new[] { 30, 40, 50 }, contexts.config.addCoinByWatchAd.value);
            Assert.Equal(2, contexts.config.vipCoinAddition.value);
        }
    }

    [Fact]
    public void NewPlayerGetsTheStartingValuesAndChangesSurviveARestart()
    {
        using (var run = new GameRun())
        {
            Assert.Equal(200, run.contexts.userState.coin.value);
            Assert.Equal(5, run.contexts.userState.energy.value);
            // The first start stamps the daily-reward time once the main panel settles.
            run.Frames(60);
            Assert.NotEqual(0, run.contexts.userState.loginRewardTime.value);

            run.contexts.userState.ReplaceCoin(260);
            run.Frames(2);
            // Going to the background writes the save file, as a phone may kill the app there.
            UnityEngine.Engine.Pause(true);
            Assert.Contains("\"coin\":260,", ES3.Load<string>("UserState"));
            run.Restart();

            Assert.Equal(260, run.contexts.userState.coin.value);
            Assert.Equal(5, run.contexts.userState.energy.value);
        }
    }

    [Fact]
    public void OpensTheMainPanelWithTheSongListFilled()
    {
        using (var run = new GameRun())
        {
            run.Frames(5);
            var panel = run.View<MainPanel>("Ui/MainUI/MainPanel");
            Assert.NotNull(panel);
            // Passing true includes inactive cells as well, unlike the Cells helper in the song
            // list tests.
            var names = panel.songLists[0].GetComponentsInChildren<SongCellView>(true).Select(c => c.songNameText.text).ToList();
            Assert.Contains("Morning Steps", names);
            Assert.Equal("200", panel.coinText.text);
        }
    }
}
