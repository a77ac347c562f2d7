// The scenes, built in code as Unity's scene files would hold them: objects, components, field values
// and links, no art. Names are unique, so that commands can find each object.
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Make parents the object first, then places it at (x, y, 0), then sets its active flag, so an
    /// object made with active: false starts inactive. A null parent leaves the object at the root.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        GameObject o = new GameObject(name);
        o.transform.SetParent(parent?.transform);
        o.transform.position = new Vector3(x, y, 0);
        o.SetActive(active);
        return o;
    }

    static Camera MainCamera()
    {
        GameObject o = Make("Main Camera");
        o.transform.position = new Vector3(0, 7, -10);
        o.tag = "MainCamera";
        Camera camera = o.AddComponent<Camera>();
        camera.orthographic = true;
        // With Screen.height at 1920, one unit is 1920 / (2 * 17.78), about 54 pixels. The camera
        // at (0, 7) then shows x from -10 to 10 and y from about -10.78 to 24.78.
        camera.orthographicSize = 17.78f;
        return camera;
    }

    // Scene 0. Each level has a ground under its spawn point and a basket; its pieces stand on both
    // sides of x = 0, above and below y = 5, and level 0 has one at exactly y = 5.
    public static void Tutorial()
    {
        // The camera's TutorialBalls link is filled in below, once the balls exist.
        TutorialCamera tutorialCamera = MainCamera().gameObject.AddComponent<TutorialCamera>();

        GameObject canvasObject = Make("TutorialCanvas");
        TutorialCanvas canvas = canvasObject.AddComponent<TutorialCanvas>();
        canvas._tutorialMain = Make("TutorialMain", canvasObject).AddComponent<TutorialMain>();
        GameObject gameObject = Make("TutorialGame", canvasObject);
        TutorialGame game = canvas._tutorialGame = gameObject.AddComponent<TutorialGame>();
        TutorialTouchControl touch = Make("TouchPanel", gameObject).AddComponent<TutorialTouchControl>();
        // TutorialTouchControl turns a drag into a velocity change equal to the drag's screen
        // fractions times this speed. A drag from (540, 960) to (1080, 1920) is (0.5, 0.5), which
        // gives the ball (20, 20, 0).
        touch._speed = 40;
        // Both shot panels start at (-3, 3), the spawn point of every level. The short one ends at
        // y 6 and the long one at y 10.
        game._shortShot = Shot("Short", gameObject, 6);
        game._longShot = Shot("Long", gameObject, 10);
        game._stopShot = Make("StopShotPanel", gameObject, active: false);
        game._heartPanel = Make("HeartPanel", gameObject, active: false);
        game._diamondCoinPanel = Make("DiamondCoinPanel", gameObject, active: false);
        game._finishPanel = Make("FinishPanel", gameObject, active: false);
        game._hearts = Make("Hearts", gameObject, active: false);
        game._coinvs = Make("Coins", gameObject, active: false);

        GameObject ballsObject = Make("TutorialBalls");
        ballsObject.AddComponent<AudioSource>();
        // This chained assignment shares one TutorialBalls instance among the canvas, the touch
        // control and the tutorial camera.
        TutorialBalls balls = canvas._tutorialBalls = touch._tutorialBalls = tutorialCamera.TutorialBalls = ballsObject.AddComponent<TutorialBalls>();
        balls._tutorialCanvas = canvas;
        balls._tutorialTouchControl = touch;
        GameObject ball = Make("Ball", ballsObject);
        // The ball is a 1 x 1 x 1 box collider under TutorialBalls, tagged Player.
        ball.tag = "Player";
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<Collider>();
        ball.AddComponent<TutorialBall>();
        ball.AddComponent<AudioSource>();

        GameObject levelsObject = Make("TutorialLevels");
        TutorialLevels levels = canvas._tutorialLevels = levelsObject.AddComponent<TutorialLevels>();
        levels._tutorialCanvas = canvas;
        // There are four levels, Level0 to Level3, and the index suffix keeps every child name
        // unique for Find.
        for (int i = 0; i < 4; i++)
        {
            GameObject level = Make("Level" + i, levelsObject);
            // The ground spans x -6 to 0 with its top at y 2, so a unit ball at the spawn point
            // (-3, 3) has its bottom half a unit above it.
            Make("Ground" + i, level, -3, 1.5f).AddComponent<Collider>().size = new Vector3(6, 1, 1);
            Make("Spawn" + i, level, -3, 3).AddComponent<SpawnPoint>();
            Make("Wall" + i, level, -6, 9).AddComponent<Collider>();
            // This is a loose box: its Rigidbody is not kinematic, and at the default size its
            // bottom sits at y 2.
            GameObject box = Make("Box" + i, level, 2, 2.5f);
            box.AddComponent<Collider>();
            box.AddComponent<Rigidbody>();

            // Baskets rise 4 units a level, to y 6, 10, 14 and 18 for levels 0 to 3. The trigger
            // collider makes Program.Hit deliver OnTriggerEnter rather than OnCollisionEnter.
            GameObject basketObject = Make("Basket" + i, level, 4, 6 + 4 * i);
            basketObject.AddComponent<Collider>().isTrigger = true;
            basketObject.AddComponent<AudioSource>();
            TutorialBasket basket = basketObject.AddComponent<TutorialBasket>();
            basket.particle_cop = Make("Particle" + i, basketObject, active: false);
            Make("Splash" + i, basketObject, active: false);
            basket._animation = Make("Animation" + i, basketObject, active: false);
            // The Animator reports a length of 1 once state durum1 is played; any other state
            // reads 0.
            basket._animation.AddComponent<Animator>().lengths["durum1"] = 1;
            basket._mesh = Make("Mesh" + i, basketObject);
            basket._tutorialBalls = balls;
            basket._tutorialTouchControl = touch;
            basket.top_girdi = new[] { new AudioClip { name = "top_girdi1" }, new AudioClip { name = "top_girdi2" } };
            basket.kapanma = new[] { new AudioClip { name = "kapanma1" } };
        }
        // GetChild(0) is Level0 because the levels were added in order. This step at (3, 5) is the
        // piece at exactly y 5.
        Make("Step0", levelsObject.transform.GetChild(0).gameObject, 3, 5).AddComponent<Collider>();
        // Only Level1 has this trigger, at (-1, 6), and it is linked to the TutorialGame.
        GameObject stopShot = Make("StopShot1", levelsObject.transform.GetChild(1).gameObject, -1, 6);
        stopShot.AddComponent<Collider>().isTrigger = true;
        stopShot.AddComponent<StopShot>().TutorialShot = game;
    }

    static GameObject Shot(string name, GameObject parent, float endY)
    {
        // Child names come from the prefix, so Short gives ShortShot, ShortHand, ShortTail,
        // ShortStart, ShortEnd and ShortInfo. The panel and its info child start inactive.
        GameObject panel = Make(name + "Shot", parent, active: false);
        TutorialShot shot = panel.AddComponent<TutorialShot>();
        shot._hand = Make(name + "Hand", panel);
        shot._tail = Make(name + "Tail", panel);
        shot._tail.AddComponent<TrailRenderer>();
        shot._startObje = Make(name + "Start", panel, -3, 3);
        shot._endObje = Make(name + "End", panel, 3, endY);
        shot._infoPanel = Make(name + "Info", panel, active: false);
        shot._time = 1.5f;
        return panel;
    }

    // Scene 1. Level 0 holds the obstacles; the ball stands on the platform.
    public static void Game()
    {
        MainCamera();
        GameObject managerObject = Make("GameManager");
        GameManager manager = managerObject.AddComponent<GameManager>();
        // OpenBannerMax passes this id to MaxSdk.ShowBanner, after which the show command prints
        // "banner shown banner".
        manager._bannerAdUnitId = "banner";
        GameObject levels = manager._levels = Make("Levels", managerObject);
        // GameManager.Awake activates only child (level % 3) of Levels, which holds Level0 to
        // Level2, so a saved level of 4 shows Level1.
        GameObject level = Make("Level0", levels);
        GameObject body = Make("Body", level, -4, 8);
        // Body is kinematic, while the FallingCube four units above it at (-4, 12) is not.
        body.AddComponent<Rigidbody>().isKinematic = true;
        body.AddComponent<Collider>();
        body.AddComponent<trigger>();
        GameObject cube = Make("FallingCube", level, -4, 12);
        cube.tag = "dusen_cube";
        cube.AddComponent<Rigidbody>();
        cube.AddComponent<Collider>();
        GameObject platform = Make("Platform", level, 0, 2);
        platform.AddComponent<Rigidbody>().isKinematic = true;
        // The platform's top is at y 2.5, which is where the ball made at (0, 3) as a unit box has
        // its bottom, so the ball starts resting on it.
        platform.AddComponent<Collider>().size = new Vector3(4, 1, 1);
        platform.AddComponent<trigger2>().bekleme_sure = 1;
        GameObject spinner = Make("Spinner", level, 4, 10);
        spinner.AddComponent<Rigidbody>().isKinematic = true;
        // The arm is made at the spinner's position, (4, 10), and the sphere two units to its
        // right, at (6, 10). The sphere has a Collider but no Rigidbody.
        GameObject sphere = Make("SpinningSphere", Make("SpinnerArm", spinner, 4, 10), 6, 10);
        sphere.tag = "donen_kure";
        sphere.AddComponent<Collider>();
        GameObject spikes = Make("Spikes", level, 3, 0);
        spikes.layer = 11;
        spikes.AddComponent<Collider>();
        // Level1 and Level2 hold only a ground at (0, 1), which is enough for GameManager to cycle
        // through three levels.
        Make("Ground1", Make("Level1", levels), 0, 1).AddComponent<Collider>();
        Make("Ground2", Make("Level2", levels), 0, 1).AddComponent<Collider>();

        GameObject ballManagerObject = Make("BallManager", managerObject);
        // BallManager.Awake records the start position through GetComponentInChildren, so the Ball
        // must stay a child of this object.
        BallManager ballManager = ballManagerObject.AddComponent<BallManager>();
        GameObject ball = Make("Ball", ballManagerObject, 0, 3);
        ball.tag = "Player";
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<Collider>();
        ball.AddComponent<AudioSource>();
        ball.AddComponent<Ball>();
        trigger_donen_top ballContacts = ball.AddComponent<trigger_donen_top>();
        Make("BallSound", ball).AddComponent<AudioSource>();
        Make("BallEffect", ball, active: false);

        GameObject menuObject = Make("GameMenu", managerObject);
        GameMenu menu = menuObject.AddComponent<GameMenu>();
        GameObject touchPanel = ballContacts.panel = Make("TouchPanel", menuObject);
        touchPanel.AddComponent<Image>();
        touch_control touch = touchPanel.AddComponent<touch_control>();
        touch.levelManager = levels;
        touch._ballManager = ballManager;
        touch.tut1 = Make("Tut1", menuObject, active: false);
        touch.tut2 = Make("Tut2", menuObject, active: false);
        touch.trail = Make("Trail", menuObject);
        touch.trail.AddComponent<TrailRenderer>();
        touch.look_obje = Make("Look", menuObject);
        touch.mesafe1 = 10; touch.mesafe2 = 15; touch.mesafe3 = 20; touch.mesafe4 = 25;
        touch.mesafe5 = 30; touch.mesafe6 = 35; touch.mesafe7 = 40; touch.mesafe8 = 45;
        touch.artis = 0.5f;
        touch.time = 3;
        TouchControl touch2 = Make("TouchPanel2", menuObject).AddComponent<TouchControl>();
        touch2._trailRenderer = Make("Trail2", menuObject).AddComponent<TrailRenderer>();
        touch2._lookObject = Make("Look2", menuObject);
        touch2._ballManager = ballManager;

        // MainPanel, ResumePanel and WarningPanel start active; the pause, success, fail and
        // double panels start inactive.
        menu._mainPanel = Make("MainPanel", menuObject);
        menu._pausePanel = Make("PausePanel", menuObject, active: false);
        menu._succesPanel = Make("SuccesPanel", menuObject, active: false);
        menu._failPanel = Make("FailPanel", menuObject, active: false);
        menu._doublePanel = Make("DoublePanel", menuObject, active: false);
        menu._resumePanel = Make("ResumePanel", menuObject);
        menu.warning_panel = Make("WarningPanel", menuObject);
        // Each label is a child of GameMenu with a Text whose text starts empty.
        Text Label(string name) => Make(name, menuObject).AddComponent<Text>();
        menu._doubleText = Label("DoubleText");
        menu._failCountDown = Label("FailCountDown");
        menu._failCountDown2 = Label("FailCountDown2");
        menu._levelFailText = Label("LevelFailText");
        menu._diamondText = Label("DiamondText");
        menu._diamondText2 = Label("DiamondText2");
        menu._coinText = Label("CoinText");
        menu._coinText2 = Label("CoinText2");
        menu._heartText = Label("HeartText");
        menu._levelSuccesText = Label("LevelSuccesText");
        menu.heart_value = Label("HeartValue");
        menu._hearts = new Image[3];
        menu.temp_pos_heart = new Vector3[3];
        for (int i = 0; i < 3; i++)
        {
            // The hearts stand at x 100, 220 and 340, at y 1800. Each tween ends 300 units higher
            // at the same x and runs for 0.5 s.
            GameObject heart = Make("Heart" + i, menuObject, 100 + 120 * i, 1800);
            menu._hearts[i] = heart.AddComponent<Image>();
            DOTweenAnimation tween = heart.AddComponent<DOTweenAnimation>();
            tween.endPosition = new Vector3(100 + 120 * i, 2100, 0);
            tween.duration = 0.5f;
        }
        GameObject bar = Make("Bar", menuObject);
        menu.Bar = bar.transform;
        for (int i = 0; i < 10; i++)
        {
            // These are ten inactive segments, Bar0 to Bar9, each with an Image; menu.Bar reaches
            // them through their parent.
            Make("Bar" + i, bar, active: false).AddComponent<Image>();
        }
        menu.bar_First = Label("BarFirst");
        menu.bar_Last = Label("BarLast");
        menu.color1 = new Color(0, 1, 0);
        menu.color2 = new Color(1, 1, 0);
        menu.color3 = new Color(0.5f, 0.5f, 0.5f);

        Make("Banner", managerObject).AddComponent<BannerAc>();
    }
}
