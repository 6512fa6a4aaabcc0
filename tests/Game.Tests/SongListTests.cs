/*
 * Drives the main panel's song lists through a GameRun. Helpers find the panel, read its shown
 * cells in screen order, serve files to the game's hosts from a folder under the run, and build
 * silent MP3 data for trial audio. Each test starts a fresh run and steps frames so the views
 * update. It then calls the handlers a button would call (OnBuy, OnFavorite, OnListen) and checks
 * both the views and the entities in the contexts. Restart checks what the save carries into a new
 * session, and using blocks dispose the run and any server.
 */
using System.IO;
using System.Linq;
using Sources.Mono.Views.Ui.MainUI;
using Sources.Mono.Views.Ui.Misc;
using Sources.Mono.Views.Ui.PurchaseSongUI;
using Sources.Mono.Views.Ui.SongModeUI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SongListTests
{
    /// <summary>
    /// Looks the panel up by its UI asset path, so each call sees the panel that is live now,
    /// including after a Restart.
    /// </summary>
    static MainPanel MainPanel(GameRun run)
    {
        return run.View<MainPanel>("Ui/MainUI/MainPanel");
    }

    /// <summary>The shown cells of a main-panel list (0 All, 1 Collection), from the top down.</summary>
    static SongCellView[] Cells(GameRun run, int list)
    {
        // Passing false skips inactive cells, so hidden pooled cells are not counted. Sorting by
        // the parent's y, highest first, gives top-down order because the list runs downwards: a
        // cell at y -100 comes before one at y -250.
        return MainPanel(run).songLists[list].GetComponentsInChildren<SongCellView>(false).OrderByDescending(c => c.transform.parent.localPosition.y).ToArray();
    }

    static string[] Names(SongCellView[] cells)
    {
        return cells.Select(c => c.songNameText.text).ToArray();
    }

    /// <summary>Serves files (path under the host, bytes) from a folder of the run for the game's hosts.</summary>
    static GameServer Serve(GameRun run, string path, byte[] data)
    {
        // The folder sits under the run's dataPath, so each run serves its own files. Nested paths
        // such as cover/101.png need their directory created before the write.
        var folder = Path.Combine(run.dataPath, "server");
        Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, path)));
        File.WriteAllBytes(Path.Combine(folder, path), data);
        // The caller's using block owns the returned server and disposes it.
        return GameRun.Serve(folder);
    }

    /// <summary>An MP3 of blank frames (MPEG 1 layer III, 128 kbit/s, 44.1 kHz, 26 ms each).</summary>
    static byte[] Mp3(int frames)
    {
        // 417 bytes per frame follows from the stated rate: 144 × 128000 / 44100 ≈ 417.96, rounded
        // down for an unpadded frame. So 200 frames last about 200 × 26 ms ≈ 5.2 s.
        var data = new byte[frames * 417];
        // Only each frame's three header bytes are set; the body stays zero, which gives silence.
        for (var i = 0; i < data.Length; i += 417)
        {
            data[i] = 0xFF;
            data[i + 1] = 0xFB;
            data[i + 2] = 0x90;
        }
        return data;
    }

    static string TrialPath(GameRun run, string songId)
    {
        // Maps the song's trialUrl from the song library to the path where Storage keeps a
        // downloaded trial, so tests can place a file there or check for one.
        return global::Services.Storage.TrailMp3DownloadPath(run.contexts.songLib.GetEntityWithSongId(songId).trialUrl.value);
    }

    [Fact]
    public void BrowsesBothTabsScrolledToTheLastSongWithCoversAndCurrentCounts()
    {
        using (var run = new GameRun())
        {
            // Cover 101 is a 64x32 PNG on the song CDN; the others aren't there.
            var png = new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R', 0, 0, 0, 64, 0, 0, 0, 32, 8, 6, 0, 0, 0 };
            using (Serve(run, "cover/101.png", png))
            {
                // An earlier session left a favourite with two stars and a last played song.
                run.contexts.songRecord.CreateEntity().AddSongRecord("102", 900, 2, true, false, true, false);
                // The last played id goes straight into Storage, so the restarted session reads it
                // as saved state.
                global::Services.Storage.Save<string>("LastPlaySongId", "103");
                // Two frames let the record settle before Restart reloads everything from the
                // save.
                run.Frames(2);
                run.Restart();
                run.Frames(2);

                var panel = MainPanel(run);
                var all = Cells(run, 0);
                // Names repeat because one song can sit in several lists. By the comment in the
                // next test, 101 is in lists 1 and 6 and 102 in lists 2 and 5.
                Assert.Equal(new[] { "Morning Steps", "River Lights", "City Swing", "Sky Film", "River Lights", "Morning Steps" }, Names(all));
                Assert.True(all[2].buyBtn.gameObject.activeSelf);
                Assert.Equal("100", all[2].songPriceText.text);
                // Cell 3 needs stars, and a fresh save has none, so it stays locked with its play
                // button hidden.
                Assert.True(all[3].lockLayout.activeSelf);
                Assert.False(all[3].playBtn.gameObject.activeSelf);
                Assert.Equal("3 more stars to unlock", all[3].unlockText.text);
                // Counts the star images drawn with the lit sprite; it should match the 2 stars in
                // the record for 102.
                Assert.Equal(2, all[1].starLayout.GetComponentsInChildren<Image>(false).Count(i => i.overrideSprite == all[1].starLightSprite));
                Assert.Same(all[1].songLevelSprite[1], all[1].levelImgs[0].overrideSprite);
                // A playable cell draws its level with songLevelSprite, while locked cell 4 uses
                // the grey set.
                Assert.Same(all[4].songLevelGreySprite[2], all[4].levelImgs[0].overrideSprite);
                // The list starts scrolled to the last played song's item.
                Assert.Equal(-all[2].transform.parent.localPosition.y, panel.songLists[0].content.anchoredPosition.y);

                // The placeholder cover that cells show until a download replaces it.
                var placeholder = Resources.Load<Texture2D>("Textures/shouye_lb_mr_fm");
                // Until polls frames, because the cover arrives by download. Only 101's PNG is
                // served, so 102 keeps the placeholder.
                Assert.True(run.Until(() => all[0].songImage.texture != null && all[0].songImage.texture != placeholder));
                Assert.Equal(64, all[0].songImage.texture.width);
                Assert.Same(placeholder, all[1].songImage.texture);

                panel.OnFavoriteSongs();
                // Forty frames pass before the tab images are checked.
                run.Frames(40);
                Assert.True(panel.tabImage[1].gameObject.activeSelf);
                Assert.False(panel.tabImage[0].gameObject.activeSelf);
                var collection = Cells(run, 1);
                // The Collection tab shows seven cells. The third has a blank name and shows its
                // emptyText.
                Assert.Equal(7, collection.Length);
                Assert.Equal(new[] { "River Lights", "River Lights", "" }, Names(collection).Take(3));
                Assert.True(collection[2].emptyText.gameObject.activeSelf);
                panel.OnAllSongs();
                run.Frames(40);
                Assert.True(panel.tabImage[0].gameObject.activeSelf);

                // The new player's 200 coins appear as plain text.
                Assert.Equal("200", panel.coinText.text);
                // Energy is rich text, so only the tail with the current value and the cap of 5 is
                // matched.
                Assert.Contains(">5</color></size> / 5", panel.energyText.text);
                // One frame is enough for the energy text to follow the changed value.
                run.contexts.userState.ReplaceEnergy(4);
                run.Frames(1);
                Assert.Contains(">4</color></size> / 5", panel.energyText.text);
            }
        }
    }

    [Fact]
    public void FavouritesAndUnfavouritesSongsIntoTheCollectionAndPlaysFromIt()
    {
        using (var run = new GameRun())
        {
            run.Frames(2);
            var all = Cells(run, 0);
            // Favourites 101 and 102, the songs of the first two cells.
            all[0].OnFavorite();
            all[1].OnFavorite();
            run.Frames(2);
            Assert.True(all[0].dislikeBtn.gameObject.activeSelf);
            Assert.False(all[0].favoriteBtn.gameObject.activeSelf);
            // Each list holding a favourite song joins the tab: 101 is in lists 1 and 6, 102 in 2 and 5.
            MainPanel(run).OnFavoriteSongs();
            run.Frames(2);
            // Blank names from empty cells are dropped, and the names are sorted because this
            // check does not depend on order.
            Assert.Equal(new[] { "Morning Steps", "Morning Steps", "River Lights", "River Lights" }, Names(Cells(run, 1)).Where(n => n != "").OrderBy(n => n));

            // Unfavouriting 101 removes both of its lists from the Collection tab.
            all[0].OnDislike();
            run.Frames(2);
            MainPanel(run).OnFavoriteSongs();
            run.Frames(2);
            Assert.Equal(new[] { "River Lights", "River Lights" }, Names(Cells(run, 1)).Where(n => n != ""));
            Assert.True(all[0].favoriteBtn.gameObject.activeSelf);

            // The restart reloads the song records from the save, so the favourite flags must
            // persist.
            run.Restart();
            Assert.False(run.contexts.songRecord.GetEntityWithSongRecord("101").songRecord.isFavorited);
            Assert.True(run.contexts.songRecord.GetEntityWithSongRecord("102").songRecord.isFavorited);
            run.Frames(2);
            MainPanel(run).OnFavoriteSongs();
            run.Frames(2);
            // List 5 is still locked; list 2 plays at once, its one song straight to the battle.
            Cells(run, 1).Single(c => c.playBtn.gameObject.activeSelf).OnPlay();
            // battleStep is set during OnPlay itself, with no frames stepped in between.
            Assert.Equal("102", run.contexts.battle.battleStep.SongId);
        }
    }

    [Fact]
    public void BuysPricedListsWithCoinsAndOffersCoinsWhenShort()
    {
        using (var run = new GameRun())
        {
            run.Frames(2);
            // Cell 2 is City Swing at 100 coins, which the starting 200 covers.
            Cells(run, 0)[2].OnBuy();
            run.Frames(2);
            var buy = run.View<BuySongPanel>("Ui/Misc/BuySongPanel");
            Assert.Equal("100", buy.priceText.text);
            Assert.Equal("City Swing", buy.nameText.text);
            buy.OnBuy();
            run.Frames(2);
            // 200 - 100 leaves 100, and the panel's coin text follows.
            Assert.Equal(100, run.contexts.userState.coin.value);
            Assert.Equal("100", MainPanel(run).coinText.text);
            Assert.True(run.contexts.songRecord.GetEntityWithSongRecord("103").songRecord.isPurchased);
            Assert.True(Cells(run, 0)[2].playBtn.gameObject.activeSelf);
            var purchased = run.View<PurchasedPanel>("Ui/PurchaseSongUI/PurchasedPanel");
            Assert.Equal("City Swing", purchased.nameText.text);
            // The purchased panel's favourite and dislike buttons change the record for 103
            // directly.
            purchased.OnDislike();
            run.Frames(2);
            Assert.False(run.contexts.songRecord.GetEntityWithSongRecord("103").songRecord.isFavorited);
            Assert.True(purchased.favoriteBtn.gameObject.activeSelf);
            purchased.OnFavorite();
            run.Frames(2);
            Assert.True(run.contexts.songRecord.GetEntityWithSongRecord("103").songRecord.isFavorited);
            purchased.OnClose();
            run.Frames(2);

            // 100 coins don't buy the 150-coin pair: the coin offer opens instead.
            var pair = Cells(run, 0)[5];
            Assert.Equal("150", pair.songPriceText.text);
            pair.OnBuy();
            run.Frames(2);
            // A null buy panel shows the purchase was refused before any confirmation opened.
            Assert.Null(run.View<BuySongPanel>("Ui/Misc/BuySongPanel"));
            run.View<CoinSongPanel>("Ui/Misc/CoinSongPanel").OnClose();
            // Coins earned elsewhere (ads, rewards) make up the price.
            run.contexts.userState.ReplaceCoin(180);
            run.Frames(2);
            pair.OnBuy();
            run.Frames(2);
            run.View<BuySongPanel>("Ui/Misc/BuySongPanel").OnBuy();
            run.Frames(2);
            // 180 - 150 leaves 30 after buying the pair.
            Assert.Equal(30, run.contexts.userState.coin.value);
            Assert.True(run.contexts.songRecord.GetEntityWithSongRecord("104").songRecord.isPurchased);

            run.View<PurchasedPanel>("Ui/PurchaseSongUI/PurchasedPanel").OnPlay();
            run.Frames(2);
            var mode = run.View<ModePanel>("Ui/SongModeUI/ModePanel");
            // The mode panel shows two mode buttons for this song, and the second one starts the
            // battle.
            Assert.Equal(2, mode.modeBtns.Count(b => b.gameObject.activeSelf));
            mode.modeBtns[1].onClick.Invoke();
            Assert.Equal("104", run.contexts.battle.battleStep.SongId);
        }
    }

    [Fact]
    public void UnlocksListsByStarsAndPlaysFromTheUnlockPanel()
    {
        using (var run = new GameRun())
        {
            run.Frames(2);
            // A tap on a locked cell only tells how many stars it takes.
            Cells(run, 0)[3].OnCell();
            run.Frames(2);
            Assert.Contains(run.contexts.ui.GetEntitiesWithAsset("Ui/Misc/Toast"), e => e.message.value == "Collect 3 stars to unlock this song.");
            // The tap must not start a battle.
            Assert.False(run.contexts.battle.hasBattleStep);

            // A battle result raises the stars from 0 to 3; back on the main panel the unlock shows.
            // 102, free in list 2, stays a favourite when list 5 unlocks it too.
            Cells(run, 0)[1].OnFavorite();
            // An ObtainStars entity with 0 and 3 takes the total from 0 stars to 3.
            run.contexts.userState.CreateEntity().AddObtainStars(0, 3);
            run.Frames(1);
            Assert.True(run.contexts.songRecord.GetEntityWithSongRecord("102").songRecord.isFavorited);
            // Turning the panel off and then on again is how the test brings the player back to
            // it, which triggers the unlock check.
            MainPanel(run).gameObject.SetActive(false);
            MainPanel(run).gameObject.SetActive(true);
            run.Frames(30);
            Assert.Equal("3", MainPanel(run).totalStarsText.text);
            Assert.True(Cells(run, 0)[3].playBtn.gameObject.activeSelf);
            var unlock = run.View<UnlockSongsPanel>("Ui/UnlockSongUI/UnlockSongsPanel");
            // Passing true includes inactive cells, because the panel reveals them one by one.
            var cells = unlock.GetComponentsInChildren<Transform>(true).Where(t => t.name.StartsWith("cellModel")).ToArray();
            Assert.Equal(new[] { "Sky Film", "River Lights" }, cells.Select(c => c.Find("SongName").GetComponent<Text>().text));
            // The panel counts the stars up, then shows each new song, and only then its close button.
            Assert.Equal("0", unlock.totalStarsText.text);
            Assert.False(cells.Any(c => c.gameObject.activeSelf) || unlock.closeBtn.enabled);
            Assert.True(run.Until(() => cells[0].gameObject.activeSelf));
            Assert.Equal("3", unlock.totalStarsText.text);
            Assert.False(cells[1].gameObject.activeSelf || unlock.closeBtn.enabled);
            Assert.True(run.Until(() => unlock.closeBtn.enabled));
            Assert.True(cells[1].gameObject.activeSelf);

            // Its trial is on disc: the panel plays it on its own audio source.
            File.WriteAllBytes(TrialPath(run, "104"), Mp3(200));
            // The cover image's button starts the trial.
            cells[0].Find("SongImg/Button").GetComponent<Button>().onClick.Invoke();
            Assert.True(run.Until(() => unlock.GetComponent<AudioSource>().isPlaying));

            cells[0].Find("PlayBtn").GetComponent<Button>().onClick.Invoke();
            Assert.Equal("104", run.contexts.battle.battleStep.SongId);
        }
    }

    [Fact]
    public void PlaysTrialsFromTheServerOrDiscAndStopsThemOnASecondTap()
    {
        using (var run = new GameRun())
        using (Serve(run, "trial/101.mp3", Mp3(200)))
        {
            run.Frames(2);
            var all = Cells(run, 0);
            // Trials on the main panel play through its own AudioSource.
            var audio = MainPanel(run).GetComponent<AudioSource>();
            all[0].OnListen();
            // The listen effect turns on right away, before the download finishes.
            Assert.True(all[0].listenEffect.activeSelf);
            Assert.True(run.Until(() => audio.isPlaying));
            Assert.True(all[0].listenEffect.activeSelf);
            Assert.True(File.Exists(TrialPath(run, "101")));
            // A successful trial sets the user's trialListen flag.
            Assert.True(run.contexts.userState.trialListen.value);
            // A second tap stops playback and hides the effect in the same call.
            all[0].OnListen();
            Assert.False(audio.isPlaying);
            Assert.False(all[0].listenEffect.activeSelf);

            // 102's trial isn't on the server: the cell goes back once the download fails.
            all[1].OnListen();
            Assert.True(all[1].listenEffect.activeSelf);
            Assert.True(run.Until(() => !all[1].listenEffect.activeSelf));
            Assert.False(audio.isPlaying);
            Assert.False(File.Exists(TrialPath(run, "102")));

            // 103's trial is on disc already: the buy panel plays it half a second after opening.
            File.WriteAllBytes(TrialPath(run, "103"), Mp3(200));
            all[2].OnBuy();
            Assert.True(run.Until(() => audio.isPlaying));
            // ListeningSong on the audio object records which song is playing.
            Assert.Equal("103", audio.GetComponent<ListeningSong>().songId);
            // Listen on the buy panel stops the trial that is already playing.
            run.View<BuySongPanel>("Ui/Misc/BuySongPanel").OnListen();
            Assert.False(audio.isPlaying);
        }
    }
}
