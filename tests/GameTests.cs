/*
 * Tests the main game scene (scene 1) end to end. Each test drives the game through Run's command
 * lines (tap, drag, wait, call, hit, key) and reads results from named objects and PlayerPrefs.
 * Prefs also serve as input when they are set before calling Program.Start again. The expected
 * numbers pin down drag speed bands, rewards, countdown timing and the level bar.
 */
using DG.Tweening;
using TapticPlugin;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : SceneTest
{
    public GameTests() : base(1)
    {
    }

    static Rigidbody BallBody => Get<Rigidbody>("Ball");
    static string Text(string name) => Get<Text>(name).text;
    static Color BarColor(int i) => Get<Image>("Bar" + i).color;

    [Fact]
    public void StartActivatesTheSavedLevelAndShowsTheMenu()
    {
        // Level 4 selects Level1 among the level objects, and bar 4, the level's last digit, as
        // the current yellow bar.
        PlayerPrefs.SetInt("level", 4);
        PlayerPrefs.SetInt("coin", 1200);
        PlayerPrefs.SetInt("diamond", 7);
        PlayerPrefs.SetInt("heart", 2);
        Program.Start();
        Assert.Equal(1, Host.scene);
        Assert.True(Find("Level1").activeSelf && !Find("Level0").activeSelf && !Find("Level2").activeSelf);
        Assert.Equal(new[] { "1200", "7", "2" }, new[] { Text("CoinText"), Text("DiamondText"), Text("HeartText") });
        Assert.True(Find("Bar4").activeSelf && !Find("Bar5").activeSelf);
        Assert.Equal(new Color(1, 1, 0), BarColor(4));
    }

    [Fact]
    public void TapArmsDragChargesAndLaunchesWithTheBandSpeedHintsFollowAndTapAgainResets()
    {
        Assert.True(Find("Tut1").activeSelf);
        // One tap arms the panel, and a 500-pixel upward drag launches at speed 20, with spin and
        // pitch both built from 2.5.
        Run("tap TouchPanel 540 600", "drag TouchPanel 540 600 540 1100");
        Assert.Equal(new Vector3(0, 20, 0), BallBody.velocity);
        Assert.Equal(-4 * 2.5f, BallBody.angularVelocity.z);
        Assert.True(Get<AudioSource>("Ball").isPlaying);
        Assert.Equal(2.5f / 3, Get<AudioSource>("Ball").pitch, 3);
        Assert.Equal(0.1f, Get<TrailRenderer>("Trail").time);
        Assert.True(Get<Ball>("Ball")._wait);
        Assert.False(Find("Tut1").activeSelf);
        Run("wait 3.1");
        Assert.True(Find("Tut2").activeSelf);

        // Key G is expected to stop the ball. The next tap puts it back at (0, 3, 0) from wherever
        // it is and clears the wait flag and Tut2.
        Run("key G", "wait 0.02");
        Assert.Equal(Vector3.zero, BallBody.velocity);
        Find("Ball").transform.position = new Vector3(5, 9, 0);
        Run("tap TouchPanel 540 600");
        Assert.Equal(new Vector3(0, 3, 0), Position("Ball"));
        Assert.False(Get<Ball>("Ball")._wait || Find("Tut2").activeSelf);
    }

    [Fact]
    public void HintsStayHiddenOnceSeenAndTheSecondOnlyOnLevelZero()
    {
        // With Oncegiris at 1 the hints count as seen, so the shot that shows Tut2 in the previous
        // test leaves it hidden. On level 1, a Tut2 forced on is hidden again within 0.02 seconds.
        PlayerPrefs.SetInt("Oncegiris", 1);
        Run("tap TouchPanel 540 600", "drag TouchPanel 540 600 540 1100", "wait 3.1");
        Assert.False(Find("Tut2").activeSelf);
        PlayerPrefs.SetInt("Oncegiris", 0);
        Run("call GameMenu NextLevelButton");
        Assert.False(Find("Tut1").activeSelf);
        Find("Tut2").SetActive(true);
        Run("wait 0.02");
        Assert.False(Find("Tut2").activeSelf);
    }

    [Fact]
    public void DragBandsSetTheSpeedAndTheDragDirectionTheSpin()
    {
        touch_control touch = Get<touch_control>("TouchPanel");
        // A tap while _ilk is still set from the last shot only resets the ball. So Shoot first
        // waits and taps once, then taps to arm and drags from (540, 600).
        float Shoot(int x, int y)
        {
            if (touch._ilk) Run("wait 0.2", "tap TouchPanel 540 600");
            Run("tap TouchPanel 540 600", $"drag TouchPanel 540 600 {x} {y}");
            return BallBody.velocity.magnitude;
        }
        // Bands by upward drag: 240 pixels gives 10 and 241 already 15, 480 gives 20, 1679 gives
        // 40, 1680 gives 45 and 1920 gives 0. A 300-pixel drag downward gives 10 straight down.
        Assert.Equal(10, Shoot(540, 840), 3);
        Assert.Equal(new Vector3(0, -10, 0), (Shoot(540, 300), BallBody.velocity).Item2);
        Assert.Equal(15, Shoot(540, 841), 3);
        Assert.Equal(20, Shoot(540, 1080), 3);
        Assert.Equal(40, Shoot(540, 2279), 3);
        Assert.Equal(45, Shoot(540, 2280), 3);
        Assert.Equal(0, Shoot(540, 2520), 3);

        Shoot(340, 1100);
        float turned = Find("Ball").transform.rotation.z;
        Assert.True(BallBody.angularVelocity.z > 0 && turned > 0);
        Shoot(740, 1100);
        Assert.True(BallBody.angularVelocity.z < 0 && Find("Ball").transform.rotation.z < turned);
    }

    [Fact]
    public void PauseStopsTimeResumeRestartsItAndHomeLoadsTheTutorialScene()
    {
        Run("call GameMenu PauseButton");
        Assert.True(Find("PausePanel").activeSelf && !Find("MainPanel").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Run("call GameMenu ResumeButton");
        Assert.True(Find("MainPanel").activeSelf && !Find("PausePanel").activeSelf);
        Assert.Equal(1, Time.timeScale);
        // With the tutorial pref at 0, Home loads scene 0, and timeScale is back to 1 although
        // Home is pressed while paused.
        PlayerPrefs.SetInt("tutorial", 0);
        Run("call GameMenu PauseButton", "call GameMenu Home");
        Assert.Equal(0, Host.scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SuccessRewardsByLivesAndDoubleAddsTheCoinsAgain()
    {
        // The first argument gives 1000 coins each (3 gives 3000, 2 gives 2000). The second is
        // shown as its group of ten counted from one, then its last digit (23 gives 3-3, 5 gives
        // 1-5).
        Run("call GameMenu Succes 3 23");
        Assert.Equal(new[] { "3-3", "5", "3000", "1" }, new[] { Text("LevelSuccesText"), Text("DiamondText"), Text("CoinText"), Text("HeartText") });
        Assert.Equal(5, PlayerPrefs.GetInt("diamond"));
        // Double adds the same 3000 again, taking the saved coins from 3000 to 6000, and closes
        // its panel. The expected DoubleText has two spaces before the amount.
        Run("call GameMenu DoublePanel");
        Assert.Equal("CONGRATULATIONS YOU WON  3000 COIN", Text("DoubleText"));
        Run("call GameMenu Double");
        Assert.Equal(6000, PlayerPrefs.GetInt("coin"));
        Assert.Equal("6000", Text("CoinText"));
        Assert.False(Find("DoublePanel").activeSelf);

        Run("call GameMenu Succes 2 5");
        Assert.Equal(new[] { "1-5", "0", "2000", "1" }, new[] { Text("LevelSuccesText"), Text("DiamondText"), Text("CoinText"), Text("HeartText") });
        Assert.Equal(8000, PlayerPrefs.GetInt("coin"));
    }

    [Fact]
    public void FailCountsDownFromFiveThenResetsAndLoadsThePreviousLevel()
    {
        PlayerPrefs.SetInt("level", 2);
        Program.Start();
        Run("call GameMenu Fail 2", "call GameMenu FailPanel");
        Assert.Equal("3    2", Text("LevelFailText"));
        Assert.True(Find("FailPanel").activeSelf && !Find("MainPanel").activeSelf);
        Assert.Equal("5", Text("FailCountDown"));
        // Counting from 5, the text reads 1 at 6.1 seconds. At 7.4 the panel and Level2 are still
        // up, and by 7.6 level 1 is saved and loaded and MainPanel is back.
        Run("wait 6.1");
        Assert.Equal("1", Text("FailCountDown"));
        Run("wait 1.3");
        Assert.True(Find("FailPanel").activeSelf && Find("Level2").activeSelf);
        Run("wait 0.2");
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Assert.True(Find("Level1").activeSelf && Find("MainPanel").activeSelf && !Find("FailPanel").activeSelf);
    }

    [Fact]
    public void TheCountdownStandsStillWhilePausedAndStoppingItKeepsThePanel()
    {
        // StopCountDown at 2 seconds freezes the text at 4 and keeps the panel open for 8 more
        // seconds; opening FailPanel again restarts from 5. If the game is paused first, timeScale
        // 0 holds the count at 5.
        Run("call GameMenu FailPanel", "wait 2", "call GameMenu StopCountDown", "wait 8");
        Assert.True(Find("FailPanel").activeSelf);
        Assert.Equal("4", Text("FailCountDown"));
        Run("call GameMenu FailPanel");
        Assert.Equal("5", Text("FailCountDown"));
        Program.Start();
        Run("call GameMenu PauseButton", "call GameMenu FailPanel", "wait 10");
        Assert.Equal("5", Text("FailCountDown"));
    }

    [Fact]
    public void LevelButtonsLoadTheSameNextOrPreviousLevel()
    {
        Run("call GameMenu NextLevelButton");
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Assert.True(Find("Level1").activeSelf && Find("Bar1").activeSelf);
        Assert.Equal(new Color(0, 1, 0), BarColor(0));
        Assert.Equal(new Color(1, 1, 0), BarColor(1));
        GameObject menu = Find("GameMenu");
        // AgainLevelButton rebuilds the scene with a new GameMenu but keeps level 1. Two
        // PreviousLevelButton presses from 1 end at 0, not below.
        Run("call GameMenu AgainLevelButton");
        Assert.NotSame(menu, Find("GameMenu"));
        Assert.True(Find("Level1").activeSelf);
        Run("call GameMenu PreviousLevelButton", "call GameMenu PreviousLevelButton");
        Assert.Equal(0, PlayerPrefs.GetInt("level"));
        Assert.True(Find("Level0").activeSelf);
    }

    [Fact]
    public void BarShowsTheLevelsGroupOfTen()
    {
        // Level 23 lies in the third group of ten, labelled 3 to 4. Bars before 3 are green, bar 3
        // is yellow, and bar 4 is gray and inactive.
        PlayerPrefs.SetInt("level", 23);
        Program.Start();
        Assert.Equal(new[] { "3", "4" }, new[] { Text("BarFirst"), Text("BarLast") });
        Assert.Equal(new Color(0, 1, 0), BarColor(2));
        Assert.Equal(new Color(1, 1, 0), BarColor(3));
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f), BarColor(4));
        Assert.True(Find("Bar3").activeSelf && !Find("Bar4").activeSelf);
    }

    [Fact]
    public void LosingAHeartPlaysItsTweenAndAFullThreePutsThemBack()
    {
        // Going from 3 to 2 hearts plays only Heart2's tween. Each lost heart rises to y 2100
        // within 0.6 seconds, and setting 3 again returns both to y 1800.
        Run("call GameMenu SetHeart 3", "call GameMenu SetHeart 2");
        Assert.True(Get<DOTweenAnimation>("Heart2").played && !Get<DOTweenAnimation>("Heart1").played);
        Run("wait 0.6", "call GameMenu SetHeart 1", "wait 0.6");
        Assert.Equal(new Vector3(340, 2100, 0), Position("Heart2"));
        Assert.Equal(new Vector3(220, 2100, 0), Position("Heart1"));
        Run("call GameMenu SetHeart 3");
        Assert.Equal(new Vector3(340, 1800, 0), Position("Heart2"));
        Assert.Equal(new Vector3(220, 1800, 0), Position("Heart1"));
    }

    [Fact]
    public void EnablingTheBannerShowsIt()
    {
        // shownBanners is static, so it is cleared first; turning Banner off and on runs its
        // OnEnable again.
        MaxSdk.shownBanners.Clear();
        Find("Banner").SetActive(false);
        Find("Banner").SetActive(true);
        Assert.Contains("banner", MaxSdk.shownBanners);
    }

    [Fact]
    public void ObstaclesFreeTheirBodiesAndContactsGiveFeedback()
    {
        // Body stays kinematic when the ball hits it and is freed by a FallingCube. A Platform the
        // ball touches is still kinematic at 0.9 seconds and free by 1.1.
        Run("hit Body Ball");
        Assert.True(Get<Rigidbody>("Body").isKinematic);
        Run("hit Body FallingCube");
        Assert.False(Get<Rigidbody>("Body").isKinematic);

        Run("hit Platform Ball", "wait 0.9");
        Assert.True(Get<Rigidbody>("Platform").isKinematic);
        Run("wait 0.2");
        Assert.False(Get<Rigidbody>("Platform").isKinematic);

        // The SpinningSphere frees Spinner without sound or effect. After a launch, Spikes give a
        // Medium haptic, the ball sound and the effect placed at the spikes.
        Run("hit Ball SpinningSphere");
        Assert.False(Get<Rigidbody>("Spinner").isKinematic);
        Assert.False(Get<AudioSource>("BallSound").isPlaying || Find("BallEffect").activeSelf);

        TapticManager.lastImpact = null;
        Run("tap TouchPanel 540 600", "drag TouchPanel 540 600 540 1100", "hit Ball Spikes");
        Assert.Equal(ImpactFeedback.Medium, TapticManager.lastImpact);
        Assert.False(Get<trigger_donen_top>("Ball").deliksiz);
        Assert.True(Get<AudioSource>("BallSound").isPlaying && Find("BallEffect").activeSelf);
        Assert.Equal(Position("Spikes"), Position("BallEffect"));
    }

    [Fact]
    public void SecondTouchPanelTapArmsItsDragSetsTheTrailAndTapAgainResets()
    {
        // Without a tap, a TouchPanel2 drag leaves the trail time at 5; after a tap, a 499-pixel
        // drag sets it to 5/60.
        Run("drag TouchPanel2 1 1 1 500");
        Assert.Equal(5, Get<TrailRenderer>("Trail2").time);
        Run("tap TouchPanel2 1 1", "drag TouchPanel2 1 1 1 500");
        Assert.Equal(5f / 60, Get<TrailRenderer>("Trail2").time, 4);
        Assert.True(Get<Ball>("Ball")._wait);
        Find("Ball").transform.position = new Vector3(5, 9, 0);
        Run("tap TouchPanel2 1 1");
        Assert.Equal(new Vector3(0, 3, 0), Position("Ball"));
        Assert.False(Get<Ball>("Ball")._wait);
    }

    [Fact]
    public void WarningBackHidesTheWarning()
    {
        Run("call GameMenu WARNING_BACK");
        Assert.False(Find("WarningPanel").activeSelf);
    }
}
