/*
 * Runs the tutorial as a chain of calls. If the saved tutorial flag is set, it leaves the scene at
 * once; otherwise it snapshots the level layouts. For each level it selects the level, which
 * places its pieces, then spawns the ball, then enables the hint UI and touch input. On success
 * the level index moves on, and the chain either repeats or shows the finish panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TutorialCanvas : MonoBehaviour
{

    public TutorialMain _tutorialMain;
    public TutorialGame _tutorialGame;
    public TutorialBalls _tutorialBalls;
    public TutorialLevels _tutorialLevels;
    private int _activeBall;
    private int _activeLevel;

    public int ActiveBall { get => _activeBall; set => _activeBall = value; }
    public int ActiveLevel { get => _activeLevel; set => _activeLevel = value; }

    void Awake()
    {
        // Any nonzero flag, as set by TutorialGame.Continue, sends the player to scene 1; the rest
        // of Awake still runs this frame.
        if(PlayerPrefs.GetInt("tutorial")!=0)
        {
            SceneManager.LoadScene(1);
        }
        _tutorialMain.gameObject.SetActive(true);
        _tutorialGame.gameObject.SetActive(false);
        _tutorialBalls.gameObject.SetActive(false);
        _tutorialLevels.gameObject.SetActive(true);
        _tutorialLevels.SaveAllLevels();
        _tutorialLevels.gameObject.SetActive(false);
    }

    void Start()
    {
    }

    public void PlayTutorial()
    {
        _tutorialGame.gameObject.SetActive(false);
        _tutorialMain.gameObject.SetActive(true);
        _tutorialLevels.gameObject.SetActive(false);
        _tutorialBalls.DisableBall();
        SetLevel();
    }

    void SetLevel()
    {
        _tutorialLevels.gameObject.SetActive(true);
        _tutorialLevels.SelectLevel(_activeLevel);
    }

    public void SetBall()
    {
        _tutorialBalls.gameObject.SetActive(true);
        _tutorialBalls.SetLayer(8);
        _tutorialBalls.SetTransform(_tutorialLevels.SpawnPoint(_activeLevel));
        _tutorialBalls.SelectBall();
    }

    public void SetUI()
    {
        _tutorialBalls.SetLayer(0);
        _tutorialGame.gameObject.SetActive(true);
        GetLevel();
        _tutorialGame.transform.GetChild(0).GetComponent<TutorialTouchControl>().enabled = true;
        SetGame();
    }

    public void GetLevel()
    {
        _tutorialGame.GetLevel(_activeLevel);
    }

    void SetGame()
    {
        _tutorialBalls.ActiveBall();
        Debug.Log("Set Game");
    }

    public void Succes(int _currentLife)
    {
        Debug.Log("@@@@@@@@@@@@@ bitti "+_activeLevel);
        // With four level children, finishing level 3 makes the index 4, which fails the count
        // check and shows the finish panel instead.
        _activeLevel++;
        if (_tutorialLevels.transform.childCount > _activeLevel)
        {
            PlayTutorial();
        }
        else
        {
            _tutorialGame.FinishPanel();
        }
    }
}
