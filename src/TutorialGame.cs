/*
 * Shows the tutorial's instruction panels and its end choices. Each level index turns on its own
 * hint panel after the others are cleared, and StopShot swaps in the stop hint. The finish panel
 * offers a replay from scene 0 or a move to scene 1 with the saved flag set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutorialGame : MonoBehaviour
{
    public GameObject _finishPanel;
    public GameObject _hearts;
    public GameObject _coinvs;
    TutorialCanvas _tutorialCanvas;

    public GameObject _shortShot, _longShot, _stopShot,_heartPanel,_diamondCoinPanel;
    void Awake()
    {
        _tutorialCanvas = transform.parent.GetComponent<TutorialCanvas>();
    }

    public void GetLevel(int _level)
    {
        DisablePanels();
        // Indices above 3 leave every hint panel off, since DisablePanels already ran.
        switch (_level)
        {
            case 0:
                _shortShot.gameObject.SetActive(true);
                break;
            case 1:
                _longShot.gameObject.SetActive(true);
                break;
            case 2:
                _heartPanel.gameObject.SetActive(true);
                _hearts.SetActive(true);
                break;
            case 3:
                _diamondCoinPanel.gameObject.SetActive(true);
                _coinvs.SetActive(true);
                break;
        }
    }

    public void StopShot()
    {
        DisablePanels();
        _stopShot.SetActive(true);
    }

    public void DisablePanels()
    {
        _shortShot.SetActive(false);
        _longShot.SetActive(false);
        _stopShot.SetActive(false);
        _heartPanel.SetActive(false);
        _diamondCoinPanel.SetActive(false);
    }

    void Update()
    {
    }

    public void FinishPanel()
    {
        _finishPanel.gameObject.SetActive(true);
    }

    public void Again()
    {
        SceneManager.LoadScene(0);
    }

    public void Continue()
    {
        // Saving the flag first makes TutorialCanvas.Awake skip the tutorial on later launches.
        PlayerPrefs.SetInt("tutorial", 1);
        SceneManager.LoadScene(1);
    }
}
