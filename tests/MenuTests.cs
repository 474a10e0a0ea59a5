/*
 * Drives the start menu through typed clicks, slides and drags, checking scene changes, saved
 * PlayerPrefs, printed ad and store lines, and the shop and tutorial screens. Each test starts on
 * its own stored values, and the tutorial tests depend on the NumGames count kept across launches.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void PlaySlidesTheMenuOutHidesTheBannerAndLoadsMain()
    {
        Start();
        Run("click PlayButton", "wait 10");
        // Ten frames after Play the button has slid past x 2 while "menu" is still loaded. The
        // scene changes only after the slide.
        Assert.True(Find("PlayButton").transform.position.x > 2);
        Assert.Equal("menu", SceneManager.GetActiveScene().name);
        Run("wait 20");
        Assert.Equal("main", SceneManager.GetActiveScene().name);
        Assert.Contains("ads: banner hidden", output.ToString());
    }

    [Fact]
    public void SettingsSetTheVolumesFromDefaultsAndSaveThemOnLeaving()
    {
        Start();
        Assert.Equal(1, Find("Menu").GetComponent<SoundMenu>().volume);
        Run("click SettingsButton", "wait 1");
        Assert.Null(Find("PlayButton"));
        Run("slide Volume 0.5", "slide Music 0.4", "wait 1");
        // The menu's AudioSource plays at volume × music, 0.5 × 0.4 = 0.2. Sliding alone saves
        // nothing, so "volume" still reads the default 1.
        Assert.Equal(0.2f, Find("Menu").GetComponent<AudioSource>().volume, 3);
        Assert.Equal(1, PlayerPrefs.GetFloat("volume"));
        Run("click SettingsBack", "wait 1");
        // SettingsBack is where both sliders are saved.
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("volume"));
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("music"));
        Assert.NotNull(Find("PlayButton"));
    }

    [Fact]
    public void ExitQuits()
    {
        bool quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Start();
        Run("click ExitButton");
        // The handler is removed before the assertion so that the static event keeps no handler
        // from this test.
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void MenuShowsTheBestScoreAndTheCoins()
    {
        Start("score=7", "gold=3", "silver=2");
        Run("wait 1");
        Assert.Equal("Best Score: 7", Text("BestScore"));
        Assert.Equal("3", Text("GoldCoins"));
        Assert.Equal("2", Text("SilverCoins"));
    }

    [Fact]
    public void NoAdsIsStoredOnlyWhenTheStoreCompletesThePurchase()
    {
        Start();
        Run("click NoAdsButton", "wait 1");
        // An unpaid purchase must leave the button in place and noads at 0.
        Assert.Contains("store: no_ads not paid", output.ToString());
        Assert.NotNull(Find("NoAdsButton"));
        Assert.Equal(0, PlayerPrefs.GetInt("noads"));

        // Makes the next purchase complete, after which the button goes and noads becomes 1.
        Store.PayNextPurchase();
        Run("click NoAdsButton", "wait 1");
        Assert.Null(Find("NoAdsButton"));
        Assert.Equal(1, PlayerPrefs.GetInt("noads"));
    }

    [Fact]
    public void ShopSnapsToTheNearestSkinAndOffersSelectOrBuyByOwnership()
    {
        Start("skin2=1");
        Run("click ShopButton", "wait 20");
        Assert.Equal(0, Find("Shop").transform.rotation.z);
        Assert.NotNull(Find("SelectButton"));
        Assert.Null(Find("BuyButton"));

        Run("drag Content -300", "wait 60");
        // The -300 drag settles on the nearest panel stop at -250. That panel's skin is not owned,
        // so Buy replaces Select.
        Assert.Equal(-250, Find("Content").GetComponent<RectTransform>().anchoredPosition.x, 0);
        Assert.NotNull(Find("BuyButton"));
        Assert.Null(Find("SelectButton"));
        // Only the centred panel of the three is fully opaque; the others are dimmed to alpha 0.4.
        Assert.Equal(new[] { 0.4f, 1, 0.4f }, Engine.objects.Where(o => o.name == "Panel(Clone)").Select(o => o.GetComponent<Image>().color.a));
        Run("drag Content -450", "wait 60");
        // The further drag lands on a panel whose skin is owned, so Select is shown again.
        Assert.NotNull(Find("SelectButton"));

        Run("click ShopBackButton", "wait 20");
        Assert.Equal(0, Find("PlayButton").transform.position.x);
        Run("click ShopStartButton", "wait 30");
        Assert.Equal("main", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void FirstGameShowsTheTutorialWithTimeStoppedUntilItEnds()
    {
        Start();
        // A fresh start counts itself as game 1, which makes the next round the first and brings
        // up the tutorial.
        Assert.Equal(1, PlayerPrefs.GetInt("NumGames"));
        Run("click PlayButton", "wait 30");
        Assert.Equal(0, Time.timeScale);
        // The tutorial has two steps: the Tutorial panel gives way to Arrow, and only clicking
        // Arrow sets time running again.
        Run("click Tutorial", "wait 1");
        Assert.NotNull(Find("Arrow"));
        Assert.Null(Find("Tutorial"));
        Run("click Arrow", "wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.NotNull(Find("PauseButton"));
    }

    [Fact]
    public void TutorialShowsOnlyOnTheFirstGame()
    {
        Start("NumGames=1");
        Run("click PlayButton", "wait 30");
        // Launch 2 is past the first, so the round starts with no tutorial and time running.
        Assert.Equal(2, PlayerPrefs.GetInt("NumGames"));
        Assert.Null(Find("Tutorial"));
        Assert.Equal(1, Time.timeScale);
    }
}
