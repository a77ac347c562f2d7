/*
 * Drives the in-game HUD and result screens, reading and writing the saved level, coin, diamond
 * and heart counts in PlayerPrefs. Four panel methods each show one of the main, pause, success or
 * fail panels and hide the other three. Pausing stops time through Time.timeScale. Succes works
 * out the reward and keeps it in _tempCoin, which DoublePanel and Double reuse later, so they rely
 * on Succes having run first. FailPanel starts a countdown coroutine kept in _contDown; unless
 * StopCountDown cancels it, the countdown ends by resetting the panels and calling the parent
 * GameManager's PreviousLevel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class GameMenu : MonoBehaviour
{
    public GameObject _mainPanel;
    public GameObject _pausePanel;
    public GameObject _succesPanel;
    public GameObject _failPanel;

    public GameObject _doublePanel;
    public Text _doubleText;

    public GameObject _resumePanel;


    public Image[] _hearts;
    public bool _fail;
    public Text _failCountDown;
    public Text _failCountDown2;

    public Text _levelFailText;
    public Text _diamondText;
    
    public Text _diamondText2;
    
    public Text _coinText;
    public Text _coinText2;
    public Text _heartText;
    public Text _levelSuccesText;

    int y;
    public Vector3[] temp_pos_heart;
    bool once = true;


    public Transform Bar;
    public Text bar_First;
    public Text bar_Last;

    private void Start()
    {
        bar_kontrol();
    }
    

    /// <summary>
    /// Draws the progress bar for the current group of ten levels from the saved level. With level
    /// 23, 23 % 10 = 3, so children 0 to 3 are activated and colored color1, and child 3 is then
    /// recolored color2 as the current level. Children 4 to 9 get color3, and the end labels read 3
    /// and 4. Bar needs at least ten children.
    /// </summary>
    public void bar_kontrol()
    {
        for (int i = 0; i < 10; i++)
        {
            if (i < PlayerPrefs.GetInt("level") % 10 + 1)
            {
                Bar.GetChild(i).gameObject.SetActive(true);
                Bar.GetChild(i).GetComponent<Image>().color = color1;

                if (i == PlayerPrefs.GetInt("level") % 10)
                {
                    Bar.GetChild(i).GetComponent<Image>().color = color2;
                }
            }
            else
            {
                Bar.GetChild(i).GetComponent<Image>().color = color3;
            }
        }

        bar_First.text = ((PlayerPrefs.GetInt("level") / 10) + 1).ToString();
        bar_Last.text = ((PlayerPrefs.GetInt("level") / 10) + 2).ToString();
    }


    int _tempCoin;



    void OnEnable()
    {
        _diamondText.text = PlayerPrefs.GetInt("diamond").ToString();
        _coinText.text = PlayerPrefs.GetInt("coin").ToString();
        _heartText.text = PlayerPrefs.GetInt("heart").ToString();

        _diamondText2.text = PlayerPrefs.GetInt("diamond").ToString();
        _coinText2.text = PlayerPrefs.GetInt("coin").ToString();

        para_kontrol();
    }
    /// <summary>
    /// Refreshes the second set of totals and the heart count after rewards have changed the saved
    /// values.
    /// </summary>
    void para_kontrol()
    {
        _diamondText2.text = PlayerPrefs.GetInt("diamond").ToString();
        _coinText2.text = PlayerPrefs.GetInt("coin").ToString();
        _heartText.text = PlayerPrefs.GetInt("heart").ToString();
    }
    public Color color1;
    public Color color2;
    public Color color3;

    AsyncOperation async;

    public GameObject warning_panel;

    public Text heart_value;

    System.DateTime date1;
    System.DateTime date2;

    /// <summary>
    /// A value of 3 restores the hearts. The first such call records each heart's position, using
    /// Vector3.zero to mean not yet saved, and later calls move the hearts back there. Values 2, 1
    /// and 0 play the DOTween animation of the heart at that index, so losing lives animates the
    /// hearts from the last one down to the first.
    /// </summary>
    public void SetHeart(int _heart)
    {
        Debug.Log("HEART" + _heart);
        if (_heart == 3)
        {
            for (int i = 0; i < _hearts.Length; i++)
            {
                if (temp_pos_heart[i] == Vector3.zero) temp_pos_heart[i] = _hearts[i].transform.position;
                else
                {
                    _hearts[i].transform.position = temp_pos_heart[i];
                }

            }
        }

        if (_heart == 2)
        {


            _hearts[2].GetComponent<DOTweenAnimation>().DOPlay();
        }
        else if (_heart == 1)
        {


            _hearts[1].GetComponent<DOTweenAnimation>().DOPlay();
        }
        else if (_heart == 0)
        {


            _hearts[0].GetComponent<DOTweenAnimation>().DOPlay();
        }


        Debug.Log("HEART" + _heart);

        for (int i = 0; i < _hearts.Length; i++)
        {

        }
        for (int i = 0; i < _heart; i++)
        {

        }
    }

    public void PauseButton()
    {
        PausePanel();
        // With timeScale at 0, scaled-time motion stays frozen until ResumeButton or Home sets it
        // back to 1.
        Time.timeScale = 0;
    }

    public void ResumeButton()
    {
        _mainPanel.gameObject.SetActive(true);
        _pausePanel.gameObject.SetActive(false);
        _succesPanel.gameObject.SetActive(false);
        _failPanel.gameObject.SetActive(false);

        Time.timeScale = 1;
    }
    public void Home()
    {
        // The once flag lets repeated presses load scene 0 only once; timeScale is reset as it
        // carries over into the new scene.
        if (once == true)
        {
            StartCoroutine(loadScene());
            once = false;
            Time.timeScale = 1;
        }
    }

    public void WARNING()
    {

    }

    public void WARNING_BACK()
    {
        warning_panel.SetActive(false);
    }
    IEnumerator loadScene()
    {
        async = SceneManager.LoadSceneAsync(0);
        yield return async;
    }


    public void PausePanel()
    {
        _mainPanel.gameObject.SetActive(false);
        _pausePanel.gameObject.SetActive(true);
        _succesPanel.gameObject.SetActive(false);
        _failPanel.gameObject.SetActive(false);


    }
    public void SuccesPanel()
    {
        _mainPanel.gameObject.SetActive(false);
        _pausePanel.gameObject.SetActive(false);
        _succesPanel.gameObject.SetActive(true);
        _failPanel.gameObject.SetActive(false);


    }

    public Coroutine _contDown;

    public void FailPanel()
    {
        // The handle is kept so that StopCountDown can cancel this countdown.
        _contDown = StartCoroutine(CountDown());

        _mainPanel.gameObject.SetActive(false);
        _pausePanel.gameObject.SetActive(false);
        _succesPanel.gameObject.SetActive(false);
        _failPanel.gameObject.SetActive(true);


    }
    public void ResetPanels()
    {
        Debug.Log("MAİN PANEL");
        _mainPanel.gameObject.SetActive(true);
        _pausePanel.gameObject.SetActive(false);
        _succesPanel.gameObject.SetActive(false);
        _failPanel.gameObject.SetActive(false);


    }

    public void Succes(int _currentLife, int _activeLevel)
    {
        transform.GetChild(0).GetComponent<touch_control>().enabled = true;
        Debug.Log("********succes " + _currentLife + " " + _activeLevel);
        _diamondText.text = "0";



        // A full three lives also earns one heart and five diamonds. _diamondText and _coinText
        // show this level's reward, not the saved totals.
        if (_currentLife == 3)
        {
            PlayerPrefs.SetInt("heart", PlayerPrefs.GetInt("heart") + 1);
            PlayerPrefs.SetInt("diamond", PlayerPrefs.GetInt("diamond") + 5);
            _diamondText.text = "5";
        }

        // The reward is 1000 coins per remaining life, so 2 lives give 2000. It is kept in
        // _tempCoin for DoublePanel and Double.
        _tempCoin = _currentLife * 1000;

        PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") + _tempCoin);
        _coinText.text = _tempCoin.ToString();
        _heartText.text = PlayerPrefs.GetInt("heart").ToString();
        
        Debug.Log("current " + _currentLife);
        // For _activeLevel 23 the label reads 3-3, because (int)(23 / 10f) + 1 = 3 and 23 % 10 =
        // 3.
        _levelSuccesText.text = ((int)(_activeLevel / 10f) + 1).ToString() + "-" + (_activeLevel % 10).ToString();

        para_kontrol();

    }
    public void Fail(int _activeLevel)
    {
        transform.GetChild(0).GetComponent<touch_control>().enabled = true;
        _levelFailText.text = string.Empty + (_activeLevel + 1).ToString() + "    " + _activeLevel.ToString();


    }

    public void AgainLevelButton()
    {
        GetComponentInParent<GameManager>().AgainLevel();
    }

    public void NextLevelButton()
    {
        GetComponentInParent<GameManager>().NextLevel();
    }

    public void PreviousLevelButton()
    {
        GetComponentInParent<GameManager>().PreviousLevel();
    }


    public void DoublePanel()
    {
        _doublePanel.SetActive(true);
        _doubleText.text = "CONGRATULATIONS YOU WON  " + _tempCoin + " COIN";
    }
    public void Double()
    {

        // Credits _tempCoin a second time, so the saved total has now gained twice the reward,
        // which the text then shows.
        PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") + _tempCoin);
        _coinText.text = (_tempCoin * 2).ToString();
        _doublePanel.SetActive(false);

    }

    public int deger = 6;
    /// <summary>
    /// Starting from deger 6, the label shows 5, 4, 3, 2 and 1, waiting 1.5 seconds of scaled time
    /// after each, about 7.5 seconds in all. After that, deger goes back to 6 for the next run, the
    /// Tekrar key is cleared, and Resume sends the GameManager to PreviousLevel.
    /// </summary>
    public IEnumerator CountDown()
    {
        while (deger > 1)
        {
            deger--;
            _failCountDown.text = deger.ToString();
            yield return new WaitForSeconds(1.5f);

        }
        deger = 6;
        PlayerPrefs.SetInt("Tekrar", 0);
        ResetPanels();
        Resume();

        Time.timeScale = 1;
    }

    /// <summary>
    /// deger is reset here because the coroutine resets it only when it runs to the end.
    /// </summary>
    public void StopCountDown()
    {
        StopCoroutine(_contDown);
        deger = 6;
    }


    public void Resume()
    {
        _resumePanel.SetActive(false);
        GetComponentInParent<GameManager>().PreviousLevel();
    }

}
