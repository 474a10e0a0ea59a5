/*
 * Plays whole rounds of the "main" scene through typed commands and checks the results on objects,
 * PlayerPrefs and the printed output. Every test begins with StartMain, which can seed stored
 * values such as gold, score or noads. Passers-by are forced into place with Place or Bomb, and
 * bird energy is set directly on GameControl, so that one outcome is checked at a time. Deaths
 * come either from waiting without touches, which lets the bird fall, or from setting energy to
 * zero.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MainTests : GameTest
{
    [Fact]
    public void BirdDriftsToXZeroAndFlapsOnlyBelowTheRoof()
    {
        // Fly only flaps below y 2.5, so after 240 frames the bird is near that height and the
        // horizontal drift has settled at x 0.
        StartMain();
        Fly(240);
        Assert.InRange(Golub.transform.position.x, 0, 0.01f);

        Rigidbody2D body = Golub.GetComponent<Rigidbody2D>();
        // Placed exactly at the flap threshold, one touch must give a clear upward velocity.
        body.position = new Vector2(0, 2.5f);
        Run("touch 900", "wait 1");
        Assert.True(body.velocity.y > 1.5f);
        // Above the roof with no speed, the touch must not flap, so after one frame gravity leaves
        // the velocity negative.
        body.position = new Vector2(0, Golub.GetComponent<Golub>().roof + 0.5f);
        body.velocity = Vector2.zero;
        Run("touch 900", "wait 1");
        Assert.True(body.velocity.y < 0);
    }

    [Fact]
    public void BombsScoreByWhoIsHitAndSplatOnTheGround()
    {
        StartMain();
        // Each hit changes the score by the passer-by's value: Man +1 gives 1, Child +2 gives 3,
        // Babka -1 gives 2. Three bombs at 5 energy each take 100 to 85.
        Bomb<Man>();
        Assert.Equal("Score: 1", Text("ScoreText"));
        Bomb<Child>();
        Assert.Equal("Score: 3", Text("ScoreText"));
        Bomb<Babka>();
        Assert.Equal("Score: 2", Text("ScoreText"));
        Assert.Equal(85, Control.energy);

        // A bomb dropped with nobody under it should end as a splat between y -1.7 and -1.3 once
        // it has fallen for 90 frames.
        Fly(20);
        Run("touch 100");
        Fly(90);
        Assert.InRange(Active<ScrollingObject>().transform.position.y, -1.7f, -1.3f);
    }

    [Fact]
    public void ScoreNeverGoesBelowZero()
    {
        StartMain();
        // A Babka hit at score 0 would give -1, which is held at 0.
        Bomb<Babka>();
        Assert.Equal("Score: 0", Text("ScoreText"));
    }

    [Fact]
    public void BombsDropAtMostEveryQuarterSecond()
    {
        StartMain();
        Fly(20);
        // The second touch, one frame after the first, is too soon, so only one bomb's 5 energy is
        // spent.
        Run("touch 100", "wait 1", "touch 100", "wait 1");
        Assert.Equal(95, Control.energy);
        // Sixteen more frames are past the quarter second, so this bomb is accepted and energy
        // goes to 90.
        Fly(15);
        Run("touch 100", "wait 1");
        Assert.Equal(90, Control.energy);
    }

    [Fact]
    public void PassersBySpawnAndWalkLeftChildrenThrowStonesAndGrandmasFood()
    {
        StartMain();
        // Gives spawning up to 200 frames, stopping at the first active walker.
        for (int i = 0; i < 200 && Active<WalkingNPC>() == null; i++)
            Fly(1);
        GameObject walker = Active<WalkingNPC>();
        float x = walker.transform.position.x;
        // A walker appears to the right, with x between 3.9 and 7, and must move left by more than
        // 0.9 in 30 frames.
        Assert.InRange(x, 3.9f, 7);
        Fly(30);
        Assert.True(walker.transform.position.x < x - 0.9f);

        // From energy 50 the food brings the bird to 70, so one piece is worth 20. The caught food
        // is deactivated instead of left in the scene.
        GameObject food = EatFood(50);
        Assert.Equal(70, Control.energy);
        Assert.False(food.activeSelf);

        Place<Child>(new Vector2(1, -1.35f));
        Fly(30);
        // The child's stone is moved onto the bird so that the hit does not depend on the throw's
        // aim.
        Active<Kamen>().transform.position = Golub.transform.position;
        Run("wait 2");
        Assert.Null(Golub);
        Assert.NotNull(Find("GameOver"));
    }

    [Fact]
    public void FoodGivesEnergyUpToTheMaximum()
    {
        StartMain();
        // 95 + 20 would be 115, which is capped at 100.
        EatFood(95);
        Assert.Equal(100, Control.energy);
    }

    /// <summary>
    /// A grandma throws food, and the bird, with that energy, catches it; returns the food.
    /// </summary>
    static GameObject EatFood(float energy)
    {
        // Placed close to the bird's x, so a throw happens within the 30 frames flown.
        Place<Babka>(new Vector2(1, -1.35f));
        Fly(30);
        // Energy is set after the flight, so the drain during those frames does not change the
        // expected sum.
        Control.energy = energy;
        GameObject food = Active<Korm>();
        food.transform.position = Golub.transform.position;
        Run("wait 2");
        return food;
    }

    [Fact]
    public void EnergyDrainsAndOnTheGroundTheBirdDiesWithANewRecord()
    {
        StartMain();
        Bomb<Man>();
        // Starting from 95 after the bomb, 300 frames of drain leave exactly 75, and the HUD
        // slider shows the same number.
        Fly(300);
        Assert.Equal(75, Control.energy);
        Assert.Equal(75, Find("Slider").GetComponent<Slider>().value);

        // Without touches the bird falls to the ground and dies. A score of 1 against no stored
        // best is a new record and gets saved.
        Run("wait 150");
        Assert.Null(Golub);
        Assert.NotNull(Find("GameOver"));
        Assert.NotNull(Find("NewRecord"));
        Assert.True(Active<GolubDied>().transform.position.y < -1.3f);
        Assert.Equal(1, PlayerPrefs.GetInt("score"));
    }

    [Fact]
    public void AtZeroEnergyTheBirdDiesAndAnUnbeatenBestScoreStays()
    {
        // The stored best of 5 is above this round's 1, so it must be neither replaced nor
        // announced.
        StartMain("score=5");
        Bomb<Man>();
        Control.energy = 0;
        Run("wait 2");
        Assert.Null(Golub);
        Assert.Null(Find("NewRecord"));
        Assert.Equal(5, PlayerPrefs.GetInt("score"));
    }

    [Fact]
    public void WorldScrollsRepeatsItsSegmentsAndStopsAtGameOver()
    {
        StartMain();
        GameObject city1 = Find("City1");
        float x = city1.transform.position.x;
        Fly(60);
        // Sixty frames move the scenery 1.5 units left, compared to one decimal place.
        Assert.Equal(x - 1.5f, city1.transform.position.x, 1);

        Fly(300);
        // After 300 more frames City1 has been moved on past the others; the furthest other
        // segment must sit one of two fixed distances from it.
        float next = new[] { "City2", "Park1", "Park2" }.Max(n => Find(n).transform.position.x);
        float gap = next - city1.transform.position.x;
        Assert.True(Mathf.Abs(gap - 32) < 0.01f || Mathf.Abs(gap - 32.735f) < 0.01f, "gap " + gap);

        Control.energy = 0;
        Run("wait 2");
        // Read after the death, so the 30 frames that follow must leave the scenery where it is.
        x = city1.transform.position.x;
        Run("wait 30");
        Assert.Equal(x, city1.transform.position.x);
    }

    [Fact]
    public void PauseStopsTimeAndTheDrainThenResumesOrGoesToTheMenu()
    {
        StartMain();
        Run("click PauseButton", "wait 1");
        Assert.NotNull(Find("Pause"));
        Assert.Equal(0, Time.timeScale);
        Vector2 at = Golub.transform.position;
        // Control.time is set while paused, and the energy that the 60 paused frames must leave
        // unchanged is read after it.
        Control.time = 10;
        float energy = Control.energy;
        Run("wait 60");
        Assert.Equal(at, (Vector2)Golub.transform.position);
        Assert.Equal(energy, Control.energy);

        Run("click PauseContinue", "wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Find("Pause"));
        Run("click PauseButton", "wait 1", "click PauseMenu", "wait 1");
        Assert.Equal("menu", SceneManager.GetActiveScene().name);
        // Leaving a game for the menu shows an interstitial.
        Assert.Contains("ads: showing video", output.ToString());
    }

    [Fact]
    public void ContinueBuysOneLifeAndPlayRestarts()
    {
        StartMain("gold=10");
        Run("wait 150");
        // The first continue costs 1 gold. Paying it takes gold from 10 to 9, revives the bird and
        // raises the next price to 2.
        Assert.Equal("1", Text("PayForLife"));
        Run("click GameOverContinue", "wait 5");
        Assert.NotNull(Golub);
        Assert.Null(Find("WatchVideoOffer"));
        Assert.Equal(9, PlayerPrefs.GetInt("gold"));
        Assert.Equal(2, Control.payForLife);

        Run("wait 150");
        Assert.NotNull(Find("GameOver"));
        // A second death spends nothing by itself; gold stays 9 until Continue is clicked.
        Assert.Equal(9, PlayerPrefs.GetInt("gold"));
        GameControl before = Control;
        Run("click GameOverPlay", "wait 1");
        Assert.Contains("ads: showing video", output.ToString());
        Assert.Equal("main", SceneManager.GetActiveScene().name);
        // Play reloads "main", so GameControl.instance must be a new object.
        Assert.NotSame(before, Control);
        Assert.NotNull(Golub);
    }

    [Fact]
    public void ContinueWithTooLittleGoldShowsTheWatchVideoOffer()
    {
        StartMain("gold=0");
        // At 0 gold the price of 1 cannot be paid, so the video offer appears and no bird is
        // revived.
        Run("wait 150", "click GameOverContinue", "wait 1");
        Assert.NotNull(Find("WatchVideoOffer"));
        Assert.Null(Golub);
    }

    [Fact]
    public void MusicFollowsTheSlidersAndSwitchesThemesAtDeathAndNewLife()
    {
        StartMain("volume=0.5", "music=0.8", "gold=1");
        AudioSource music = Find("SoundMain").GetComponent<AudioSource>();
        // The music's volume is the product of the two settings: 0.5 × 0.8 = 0.4, and after the
        // slide 0.5 × 0.5 = 0.25.
        Assert.Equal(0.4f, music.volume, 3);
        Run("click PauseButton", "wait 1", "slide Music 0.5", "wait 1");
        Assert.Equal(0.25f, music.volume, 3);
        Run("click PauseContinue", "wait 1");
        // The new music setting is saved once the pause is left.
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("music"));

        Run("wait 150");
        Assert.Equal("dieTheme", music.clip.name);
        Run("click GameOverContinue", "wait 1");
        Assert.Equal("mainTheme", music.clip.name);
        // Checks that mainTheme is printed on the line right after dieTheme. "\r" is removed first
        // so that either line ending matches.
        Assert.Contains("audio: playing dieTheme\naudio: playing mainTheme", output.ToString().Replace("\r", ""));
    }

    [Fact]
    public void AdsShowABannerInTheMenuAndAnInterstitialOnLeavingAGame()
    {
        StartMain();
        Assert.Contains("ads: showing banner", output.ToString());
        Run("click PauseButton", "wait 1", "click PauseMenu", "wait 1");
        Assert.Contains("ads: showing video", output.ToString());
    }

    [Fact]
    public void NoBannerOrInterstitialOnceNoAdsIsBought()
    {
        StartMain("noads=1");
        Run("wait 150", "click GameOverPlay", "wait 1", "click PauseButton", "wait 1", "click PauseMenu", "wait 2");
        Assert.Equal("menu", SceneManager.GetActiveScene().name);
        // With noads stored, neither the menu banner nor the interstitial after a round prints
        // anything, and the menu has no NoAds button.
        Assert.DoesNotContain("ads: showing", output.ToString());
        Assert.Null(Find("NoAdsButton"));
    }
}
