/*
 * xUnit checks of the services around play: fetching and caching promo apps and their images,
 * showing them in the pause and home panels with a fallback, parsing the promo JSON, the sound
 * toggle, the remove-ads purchase, bowAndArrow's menu canvases and the post-processing
 * MaterialFactory. Game(online: true) and Engine.InternetFolder decide what the network answers.
 * Downloaded images land as files in game.Data, while counts and links go to PlayerPrefs. Panel
 * tests read back which child of an ads holder is active and what OpenURL printed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using StandIn;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class ServiceTests
{
    [Fact]
    public void PromoAppsAreFetchedStoredAndShownInTheGamesPanels()
    {
        using var game = new Game(online: true);
        game.Do("wait 0.5");
        // Half a second online downloads both apps. icon_texture1 and texture1 are the second
        // app's icon and full image, totalcount is 2, Applink1 holds the second app's link and
        // HaveAd is set to 1.
        Assert.True(File.Exists(Path.Combine(game.Data, "icon_texture1")));
        Assert.True(File.Exists(Path.Combine(game.Data, "texture1")));
        Assert.Equal(2, PlayerPrefs.GetInt("totalcount"));
        Assert.Equal("https://play.google.com/store/apps/details?id=com.example.promo.two", PlayerPrefs.GetString("Applink1"));
        Assert.Equal("1", PlayerPrefs.GetString("HaveAd"));
        game.Do("press PlayEndless", "wait 0.1", "press Pause", "wait 0.1");
        // Child 0 of PauseAds holds the fetched icon, whose sprite is named after its size. Child
        // 1 is the fallback and stays hidden while an icon exists. Pressing opens the first app's
        // page.
        Image icon = game.Find("PauseAds").transform.GetChild(0).GetChild(0).GetComponent<Image>();
        Assert.True(icon.gameObject.activeInHierarchy);
        Assert.Equal("64x64", icon.sprite.name);
        Assert.False(game.Find("PauseAds").transform.GetChild(1).gameObject.activeSelf);
        game.Do("press PauseAd");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.promo.one", game.Output.ToString());
    }

    [Fact]
    public void WithNoIconsTheGamesPanelsShowTheFallback()
    {
        using var game = new Game();
        game.Endless().Do("press Pause", "wait 0.1");
        // With nothing fetched, the fallback child shows instead and opens a set app page.
        Assert.True(game.Find("PauseAds").transform.GetChild(1).gameObject.activeSelf);
        Assert.False(game.Find("PauseAds").transform.GetChild(0).gameObject.activeSelf);
        game.Do("press PauseAd");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.otherapp", game.Output.ToString());
    }

    [Fact]
    public void TheOfflinePromoClosesToTheNextImageAndANetworkErrorKeepsTheCache()
    {
        using var game = new Game(online: true);
        game.Do("wait 0.5");
        var readJson = game.Get<ReadJson>("ReadJson");
        Image ad = game.Get<HomeManager>("HomeManager").adImage;
        // Pointing the internet at a missing folder makes the refetch fail, yet totalcount_icon
        // stays 2, so the cached promos survive.
        Engine.InternetFolder = Path.Combine(game.Data, "no-such-folder");
        game.Do("wait 0.1");
        readJson.StartCoroutine(readJson.APIcalling());
        game.Do("wait 0.1");
        Assert.Equal(2, PlayerPrefs.GetInt("totalcount_icon"));
        readJson.ShowOfflineAds(ad);
        Assert.True(ad.gameObject.activeSelf);
        // Escape hides the ad without advancing App_ID. Close advances it from 0 to 1 and then
        // wraps it back to 0 with two images. Download opens the first app's page.
        game.Do("key Escape");
        Assert.False(ad.gameObject.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("App_ID"));
        readJson.ShowOfflineAds(ad);
        game.Do("press Close");
        Assert.Equal(1, PlayerPrefs.GetInt("App_ID"));
        readJson.ShowOfflineAds(ad);
        game.Do("press Close");
        Assert.Equal(0, PlayerPrefs.GetInt("App_ID"));
        readJson.ShowOfflineAds(ad);
        game.Do("press Download");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.promo.one", game.Output.ToString());
    }

    [Fact]
    public void ProcessjsonStoresOnlyWithStatusOneSkipsEntriesWithoutAnImageAndIconsWrap()
    {
        using var game = new Game();
        game.Do("wait 0.1");
        var readJson = game.Get<ReadJson>("ReadJson");
        // A status of 0 stores OfflineAdStatus 0 and writes no status key.
        readJson.Processjson("{\"status\": 0, \"data\": []}");
        Assert.Equal(0, PlayerPrefs.GetInt("OfflineAdStatus"));
        Assert.False(PlayerPrefs.HasKey("status"));
        Engine.InternetFolder = Game.Internet;
        string promo = File.ReadAllText(Path.Combine(Game.Internet, "promo-server.example/artwork_apps/api/AdvertiseNewApplications/15/com.birdhunt.bowandarrow"));
        // The promo response read from the internet folder stores two apps, with AppPkgName1 being
        // the second. There is no Applink2, so no third entry is kept.
        readJson.Processjson(promo);
        game.Do("wait 0.1");
        Assert.Equal(2, PlayerPrefs.GetInt("custom_more_app_len"));
        Assert.Equal("com.example.promo.two", PlayerPrefs.GetString("AppPkgName1"));
        Assert.False(PlayerPrefs.HasKey("Applink2"));

        // An App_ID_icon of 5, beyond the two stored icons, resets to 0. With icon_texture0
        // deleted, the next call moves on to 1 and shows the icon.
        PlayerPrefs.SetInt("App_ID_icon", 5);
        Image icon = new GameObject("Icon").AddComponent<Image>();
        icon.transform.parent = new GameObject("Holder").transform;
        readJson.ShowOfflineiconPause(icon);
        Assert.Equal(0, PlayerPrefs.GetInt("App_ID_icon"));
        File.Delete(Path.Combine(game.Data, "icon_texture0"));
        readJson.ShowOfflineiconPause(icon);
        Assert.Equal(1, PlayerPrefs.GetInt("App_ID_icon"));
        Assert.True(icon.gameObject.activeSelf);

        // A failed download stores nothing, and with no stored image nothing is shown.
        foreach (string file in Directory.GetFiles(game.Data, "*texture*")) File.Delete(file);
        Engine.InternetFolder = null;
        readJson.StartCoroutine(readJson.StoreIcon(new List<string> { "https://promo-server.example/images/icon_one.png" }));
        readJson.StartCoroutine(readJson.StoreImage(new List<string> { "https://promo-server.example/images/full_one.png" }));
        game.Do("wait 0.1");
        Assert.Empty(Directory.GetFiles(game.Data, "*texture*"));
        // totalcount_icon still reads 2 although no texture file exists.
        Assert.Equal(2, PlayerPrefs.GetInt("totalcount_icon"));
        icon.gameObject.SetActive(false);
        readJson.ShowOfflineiconPause(icon);
        Assert.False(icon.gameObject.activeSelf);
        Image ad = game.Get<HomeManager>("HomeManager").adImage;
        readJson.ShowOfflineAds(ad);
        Assert.False(ad.gameObject.activeSelf);
    }

    [Fact]
    public void SoundsPlayOnlyWhileSoundIsOnAndTheStopsAlwaysWork()
    {
        using var game = new Game();
        // The first Sound press turns sound off, so Starbutton and BowDraw2Button play nothing.
        // The second press turns it back on.
        game.Do("wait 0.1", "press Sound");
        var sound = Soundmanager.instance;
        sound.Starbutton();
        sound.BowDraw2Button();
        Assert.False(game.Get<AudioSource>("Star").isPlaying);
        Assert.False(game.Get<AudioSource>("BowDraw2").isPlaying);
        game.Do("press Sound");
        sound.Starbutton();
        Assert.True(game.Get<AudioSource>("Star").isPlaying);
        sound.Clock_ticButton();
        Assert.True(game.Get<AudioSource>("tic_tic").isPlaying);
        // Sound is set to 0 before the stop calls, so stopping still works with sound off.
        PlayerPrefs.SetInt("Sound", 0);
        sound.Clock_ticButtonstop();
        sound.BackgroundStop();
        Assert.False(game.Get<AudioSource>("tic_tic").isPlaying);
        Assert.False(game.Get<AudioSource>("waterfall").isPlaying);
    }

    [Fact]
    public void TheStoreQuotesThePriceAnswersUnpaidAndOnlyAPaidAnswerRemovesTheAds()
    {
        using (var game = new Game(online: true))
        {
            game.Do("wait 0.1");
            // The store quotes the price under price6. An unpaid purchase of the remove-ads
            // product logs a failure and leaves ads at 0, and the paid answer sets it to 1.
            Assert.Equal("$0.99", PlayerPrefs.GetString("price6"));
            game.Do("press RemoveAds");
            Assert.Contains("OnPurchaseFailed: FAIL. Product: 'com.birdhunt.removeadvertisement'", game.Output.ToString());
            Assert.Equal(0, PlayerPrefs.GetInt("ads"));
            UnityPurchasing.AnswerPaidForTest(Purchaser.RemoveAdnonConsumable);
            Assert.Equal(1, PlayerPrefs.GetInt("ads"));
            game.Do("press PlayEndless", "wait 0.1").Quiet().Do("press Pause", "wait 0.1", "press PauseHome", "wait 0.6");
            Assert.Equal("Home", Engine.SceneName);
            // One interstitial is printed across the whole run.
            Assert.Equal(1, game.Printed("Ad: interstitial shown"));
        }
    }

    [Fact]
    public void TheMenuCanvasesKeepTheScoreKeyAndEscapeInTheMenuQuits()
    {
        using var game = new Game();
        game.Endless();
        // Score starts at 0. Pressing Menu from the pause panel after a 50-point hit resets the
        // score to 0 and shows the menu canvas.
        Assert.Equal(0, PlayerPrefs.GetInt("Score"));
        game.PlaceBird(1);
        game.Shoot().Do("wait 0.2", "press Pause", "wait 0.1", "press Menu");
        var bow = game.Get<bowAndArrow>("Bow");
        Assert.True(bow.menuCanvas.enabled);
        Assert.Equal(bowAndArrow.GameStates.menu, bow.gameState);
        Assert.Equal(0, bow.score);
        // Score 30 is set by hand, so the Highscores canvas reads 30 as a new high. Going back
        // stores it under Score and refills the arrows to 3.
        bow.score = 30;
        game.Do("press Highscores");
        Assert.True(bow.highscoreCanvas.enabled);
        Assert.Equal("Your Score: 30 points", game.Get<Text>("YourScore").text);
        Assert.True(game.Get<Text>("NewHigh").enabled);
        game.Do("press HighscoreBack");
        Assert.Equal(30, PlayerPrefs.GetInt("Score"));
        Assert.Equal(3, bow.arrows);
        game.Do("press Instructions");
        Assert.True(bow.instructionsCanvas.enabled);
        game.Do("press InstructionsBack");
        Assert.False(bow.instructionsCanvas.enabled);
        Assert.True(bow.menuCanvas.enabled);
        // Escape on the menu requests a quit.
        game.Do("key Escape");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void TheMaterialFactoryKeepsOneNamedMaterialPerShaderAndDestroysThemAll()
    {
        // The shader name is registered first so the factory can find it. An unregistered name
        // throws ArgumentException.
        Shader.Known.Add("Hidden/Post FX/Bloom");
        var factory = new MaterialFactory();
        Material bloom = factory.Get("Hidden/Post FX/Bloom");
        // Get returns the same material each time for one shader, named PostFX - Bloom and marked
        // DontSave.
        Assert.Same(bloom, factory.Get("Hidden/Post FX/Bloom"));
        Assert.Equal("PostFX - Bloom", bloom.name);
        Assert.Equal(HideFlags.DontSave, bloom.hideFlags);
        Assert.Throws<ArgumentException>(() => factory.Get("Hidden/Post FX/Missing"));
        factory.Dispose();
        // After Dispose the material compares equal to null under Unity's destroyed-object
        // equality, and the next Get builds a new one.
        Assert.True(bloom == null);
        Assert.NotSame(bloom, factory.Get("Hidden/Post FX/Bloom"));
    }
}
