// The scenes, built in code as Unity's scene files would hold them: objects, components, field values
// and links, no art. Names are unique, so that commands can find each object.
using UnityEngine;

public static class Scenes
{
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
        camera.orthographicSize = 17.78f;
        return camera;
    }

    // Scene 0. Each level has a ground under its spawn point and a basket; its pieces stand on both
    // sides of x = 0, above and below y = 5, and level 0 has one at exactly y = 5.
    public static void Tutorial()
    {
        TutorialCamera tutorialCamera = MainCamera().gameObject.AddComponent<TutorialCamera>();

        GameObject canvasObject = Make("TutorialCanvas");
        TutorialCanvas canvas = canvasObject.AddComponent<TutorialCanvas>();
        canvas._tutorialMain = Make("TutorialMain", canvasObject).AddComponent<TutorialMain>();
        GameObject gameObject = Make("TutorialGame", canvasObject);
        TutorialGame game = canvas._tutorialGame = gameObject.AddComponent<TutorialGame>();
        TutorialTouchControl touch = Make("TouchPanel", gameObject).AddComponent<TutorialTouchControl>();
        touch._speed = 40;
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
        TutorialBalls balls = canvas._tutorialBalls = touch._tutorialBalls = tutorialCamera.TutorialBalls = ballsObject.AddComponent<TutorialBalls>();
        balls._tutorialCanvas = canvas;
        balls._tutorialTouchControl = touch;
        GameObject ball = Make("Ball", ballsObject);
        ball.tag = "Player";
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<Collider>();
        ball.AddComponent<TutorialBall>();
        ball.AddComponent<AudioSource>();

        GameObject levelsObject = Make("TutorialLevels");
        TutorialLevels levels = canvas._tutorialLevels = levelsObject.AddComponent<TutorialLevels>();
        levels._tutorialCanvas = canvas;
        for (int i = 0; i < 4; i++)
        {
            GameObject level = Make("Level" + i, levelsObject);
            Make("Ground" + i, level, -3, 1.5f).AddComponent<Collider>().size = new Vector3(6, 1, 1);
            Make("Spawn" + i, level, -3, 3).AddComponent<SpawnPoint>();
            Make("Wall" + i, level, -6, 9).AddComponent<Collider>();
            GameObject box = Make("Box" + i, level, 2, 2.5f);
            box.AddComponent<Collider>();
            box.AddComponent<Rigidbody>();

            GameObject basketObject = Make("Basket" + i, level, 4, 6 + 4 * i);
            basketObject.AddComponent<Collider>().isTrigger = true;
            basketObject.AddComponent<AudioSource>();
            TutorialBasket basket = basketObject.AddComponent<TutorialBasket>();
            basket.particle_cop = Make("Particle" + i, basketObject, active: false);
            Make("Splash" + i, basketObject, active: false);
            basket._animation = Make("Animation" + i, basketObject, active: false);
            basket._animation.AddComponent<Animator>().lengths["durum1"] = 1;
            basket._mesh = Make("Mesh" + i, basketObject);
            basket._tutorialBalls = balls;
            basket._tutorialTouchControl = touch;
            basket.top_girdi = new[] { new AudioClip { name = "top_girdi1" }, new AudioClip { name = "top_girdi2" } };
            basket.kapanma = new[] { new AudioClip { name = "kapanma1" } };
        }
        Make("Step0", levelsObject.transform.GetChild(0).gameObject, 3, 5).AddComponent<Collider>();
        GameObject stopShot = Make("StopShot1", levelsObject.transform.GetChild(1).gameObject, -1, 6);
        stopShot.AddComponent<Collider>().isTrigger = true;
        stopShot.AddComponent<StopShot>().TutorialShot = game;
    }

    static GameObject Shot(string name, GameObject parent, float endY)
    {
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
}
