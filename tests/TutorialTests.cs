/*
 * Tests the tutorial scene (scene 0): the menu, level pieces sliding in, the ball reaching its
 * spawn, tap-and-drag shots, baskets through four levels, the auto reset, the hand hint and the
 * camera. Play starts the tutorial and waits 3 seconds, by which pieces and ball have settled. The
 * timing tests step frames with Until instead.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests : SceneTest
{
    public TutorialTests() : base(0)
    {
    }

    static void Play() => Run("call TutorialMain PlayTutorial", "wait 3");

    [Fact]
    public void StartShowsTheMenuAndSavesEveryLevelPiece()
    {
        Assert.True(Find("TutorialMain").activeInHierarchy);
        Assert.False(Find("TutorialGame").activeSelf);
        // Four levels of 6, 6, 5 and 5 pieces are recorded at start, and a tutorial pref of 2 also
        // opens scene 1.
        Assert.Equal(new[] { 6, 6, 5, 5 }, Get<TutorialLevels>("TutorialLevels")._allLevels.Select(l => l.Count));
        Assert.False(Find("Ground0").activeSelf);
        PlayerPrefs.SetInt("tutorial", 2);
        Program.Start();
        Assert.Equal(1, Host.scene);
    }

    [Fact]
    public void PlaySlidesTheLevelThenTheBallInAndStartsTheLevel()
    {
        Play();
        Assert.Equal(Position("Spawn0"), Position("Ball"));
        Assert.True(Find("ShortShot").activeSelf);
        Assert.True(Get<TutorialBall>("Ball")._active);
        Assert.False(Get<Rigidbody>("Ball").isKinematic);
        Assert.True(Get<TutorialTouchControl>("TouchPanel").enabled && Find("TouchPanel").activeInHierarchy);
    }

    [Fact]
    public void PiecesStartFromTheirSideAndCornerIncludingOneAtHeightFive()
    {
        Run("call TutorialMain PlayTutorial");
        // Ground and wall pieces wait at x -15 and the rest at x 15, each at its own height.
        // Box0's body is kinematic while it slides.
        Assert.Equal(new Vector3(-15, 1.5f, 0), Position("Ground0"));
        Assert.Equal(new Vector3(-15, 15, 0), Position("Wall0"));
        Assert.Equal(new Vector3(15, 2.5f, 0), Position("Box0"));
        Assert.Equal(new Vector3(15, 5, 0), Position("Step0"));
        Assert.Equal(new Vector3(15, 15, 0), Position("Basket0"));
        Assert.True(Get<Rigidbody>("Box0").isKinematic);
    }

    [Fact]
    public void PiecesArriveWithinAHundredthAndTheBallWithinThreeTenthsThenSnap()
    {
        Run("call TutorialMain PlayTutorial");
        var pieces = Get<TutorialLevels>("TutorialLevels")._allLevels[0];
        // Gap is each piece's largest per-axis distance from _position. It is 0.01 to 0.011 just
        // before the balls appear, then exactly 0, with Box0 freed. The ball likewise ends 0.3 to
        // 0.33 short before snapping to Spawn0.
        float Gap() => pieces.Max(p => Math.Max(Math.Abs(p._transform.position.x - p._position.x), Math.Abs(p._transform.position.y - p._position.y)));
        float last = 0;
        Until(() => { bool placed = Find("TutorialBalls").activeSelf; if (!placed) last = Gap(); return placed; });
        Assert.InRange(last, 0.01f, 0.011f);
        Assert.Equal(0, Gap());
        Assert.False(Get<Rigidbody>("Box0").isKinematic);

        Until(() => { bool placed = Find("TutorialGame").activeSelf; if (!placed) last = Math.Abs(Position("Ball").x - Position("Spawn0").x); return placed; });
        Assert.InRange(last, 0.3f, 0.33f);
        Assert.Equal(Position("Spawn0"), Position("Ball"));
    }

    [Fact]
    public void TapArmsDragLaunchesAlongTheDragAndTapAgainResetsBallAndLevel()
    {
        Play();
        Run("drag TouchPanel 540 600 700 1400");
        Assert.Equal(Vector3.zero, Get<Rigidbody>("Ball").velocity);
        Run("tap TouchPanel 540 600", "drag TouchPanel 540 600 700 1400");
        // Velocity is the drag in screen fractions times 40: (160/1080·40, 800/1920·40) ≈ (5.93,
        // 16.67). A drag with no tap first does nothing.
        Assert.Equal(new Vector3(160f / 1080 * 40, 800f / 1920 * 40, 0), Get<Rigidbody>("Ball").velocity);
        Assert.True(Get<TutorialBall>("Ball")._wait);

        Find("Ball").transform.position = new Vector3(0, 20, 0);
        Find("Box0").transform.position = new Vector3(9, 9, 0);
        // The tap after a shot stops the ball at Spawn0, returns moved pieces (Box0 to (2, 2.5))
        // and clears _ilk.
        Run("tap TouchPanel 540 600");
        Assert.Equal(Vector3.zero, Get<Rigidbody>("Ball").velocity);
        Assert.Equal(Position("Spawn0"), Position("Ball"));
        Assert.Equal(new Vector3(2, 2.5f, 0), Position("Box0"));
        Assert.False(Get<TutorialTouchControl>("TouchPanel")._ilk);
    }

    [Fact]
    public void BallInBasketScoresThenTheNextLevelStartsAndTheLastShowsTheFinish()
    {
        Play();
        // A basket hit shows its animation, hides mesh, ball and touch control, and plays
        // top_girdi, then kapanma1 by 0.8 s. By 4 s Level1 is up, and among the later baskets only
        // Basket3 brings FinishPanel.
        Run("hit Basket0 Ball");
        Assert.True(Find("Animation0").activeSelf);
        Assert.False(Find("Mesh0").activeSelf);
        Assert.False(Find("Ball").activeSelf);
        Assert.False(Get<TutorialTouchControl>("TouchPanel").enabled);
        Assert.StartsWith("top_girdi", Get<AudioSource>("Basket0").clip.name);
        Run("wait 0.8");
        Assert.Equal("kapanma1", Get<AudioSource>("Basket0").clip.name);
        Run("wait 3.2");
        Assert.True(Find("Level1").activeSelf && !Find("Level0").activeSelf);
        Assert.True(Find("LongShot").activeSelf);
        Assert.Equal(Position("Spawn1"), Position("Ball"));
        Run("hit Basket1 Ball", "wait 4", "hit Basket2 Ball", "wait 4");
        Assert.False(Find("FinishPanel").activeSelf);
        Run("hit Basket3 Ball", "wait 4");
        Assert.True(Find("FinishPanel").activeSelf);
    }

    [Fact]
    public void ShotBallOverGroundForEightSecondsIsResetAndTheTimeRestartsOffGround()
    {
        Play();
        // Nine idle seconds before a shot bring no reset. After a shot, 0.1 s off the ground
        // restarts the eight-second count, so the ball still moves at 7.5 s and is reset by 8.5 s.
        Run("wait 9");
        Assert.True(Get<TutorialBall>("Ball")._active && !Get<TutorialTouchControl>("TouchPanel")._autoReset);
        Run("tap TouchPanel 540 600", "drag TouchPanel 540 600 700 1400", "wait 7");
        Find("Ball").transform.position = new Vector3(20, 3, 0);
        Run("wait 0.1");
        Find("Ball").transform.position = Position("Spawn0");
        Run("wait 7.5");
        Assert.NotEqual(Vector3.zero, Get<Rigidbody>("Ball").velocity);
        Run("wait 1");
        Assert.Equal(Vector3.zero, Get<Rigidbody>("Ball").velocity);
        Assert.False(Get<TutorialTouchControl>("TouchPanel")._autoReset);
    }

    [Fact]
    public void SecondPlayerEntryIntoTheStopShotTriggerShowsItsPanel()
    {
        // With level 1 chosen before Play, the first StopShot1 entry is ignored and the second
        // opens StopShotPanel and hides LongShot.
        Get<TutorialCanvas>("TutorialCanvas").ActiveLevel = 1;
        Play();
        Run("hit StopShot1 Ball");
        Assert.False(Find("StopShotPanel").activeSelf);
        Run("hit StopShot1 Ball");
        Assert.True(Find("StopShotPanel").activeSelf);
        Assert.False(Find("LongShot").activeSelf);
    }

    [Fact]
    public void HandBlinksAndGlidesFromStartToEndWithItsTailUntilClosed()
    {
        Run("call TutorialMain PlayTutorial");
        Until(() => Find("ShortShot").activeSelf);
        Vector3 start = Camera.main.WorldToScreenPoint(Position("ShortStart")), end = Camera.main.WorldToScreenPoint(Position("ShortEnd"));
        Assert.True(Find("ShortHand").activeSelf && Find("ShortTail").activeSelf);
        Run("wait 1");
        // The hand moves in screen space toward end and is within a tenth of the path at 1 s,
        // while the tail sits at its world point with z 0. By 1.6 s both hide and the hand is back
        // at start with z dropped.
        Assert.True((Position("ShortHand") - end).magnitude < 0.1f * (start - end).magnitude);
        Assert.Equal(new Vector3(Camera.main.ScreenToWorldPoint(Position("ShortHand")).x, Camera.main.ScreenToWorldPoint(Position("ShortHand")).y, 0), Position("ShortTail"));
        Run("wait 0.6");
        Assert.False(Find("ShortHand").activeSelf || Find("ShortTail").activeSelf);
        Assert.Equal((Vector3)(Vector2)start, Position("ShortHand"));
        Run("wait 1.5", "call ShortShot Close");
        Assert.True(Find("ShortHand").activeSelf);
        Assert.False(Find("ShortTail").activeSelf || Find("ShortInfo").activeSelf);
    }

    [Fact]
    public void AgainReloadsTheTutorialAndContinueStoresItDone()
    {
        GameObject canvas = Find("TutorialCanvas");
        // Again rebuilds the scene with a new TutorialCanvas. Continue saves tutorial 1 and loads
        // scene 1, which later starts open too.
        Run("call TutorialGame Again");
        Assert.NotSame(canvas, Find("TutorialCanvas"));
        Run("call TutorialGame Continue");
        Assert.Equal(1, PlayerPrefs.GetInt("tutorial"));
        Assert.Equal(1, Host.scene);
        Program.Start();
        Assert.Equal(1, Host.scene);
    }

    [Fact]
    public void CameraSizesFromTheAspectFollowsTheBallAboveElevenAndReturnsBelowEight()
    {
        TutorialCamera tutorialCamera = Get<TutorialCamera>("Main Camera");
        Camera camera = Camera.main;
        // For 1080×1920, orthographicMin is 20·1920/1080/2 ≈ 17.78. The camera follows a ball at y
        // 20, holds at 9.5 (between the 8 and 11 limits), and at y 3 returns to (0, 7, -10) at
        // minimum size.
        Assert.Equal(20f * 1920 / 1080 / 2, tutorialCamera.orthographicMin, 3);
        Find("Ball").transform.position = new Vector3(0, 20, 0);
        Run("wait 3");
        Assert.True(camera.transform.position.y > 19 && camera.orthographicSize > 35);
        Find("Ball").transform.position = new Vector3(0, 9.5f, 0);
        Vector3 held = camera.transform.position;
        Run("wait 1");
        Assert.Equal(held, camera.transform.position);
        Find("Ball").transform.position = new Vector3(0, 3, 0);
        Run("wait 3");
        Assert.Equal(new Vector3(0, 7, -10), camera.transform.position);
        Assert.Equal(tutorialCamera.orthographicMin, camera.orthographicSize, 2);

        // Re-enabling recomputes for 2200×1000, where the expected value is 23·1000/2200/2 ≈ 5.23.
        Screen.width = 2200;
        Screen.height = 1000;
        tutorialCamera.enabled = false;
        tutorialCamera.enabled = true;
        Assert.Equal(23f * 1000 / 2200 / 2, tutorialCamera.orthographicMin, 3);
    }
}
