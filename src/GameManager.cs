using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public static GameManager gmali;
    public GameObject _levels;
    public string _bannerAdUnitId;

    /// <summary>
    /// The saved "level" is the only active child of the level container; past the last child the
    /// levels start over.
    /// </summary>
    void Awake()
    {
        gmali = this;
        int _level = PlayerPrefs.GetInt("level") % _levels.transform.childCount;
        for (int i = 0; i < _levels.transform.childCount; i++)
        {
            _levels.transform.GetChild(i).gameObject.SetActive(i == _level);
        }
    }

    public void OpenBannerMax()
    {
        MaxSdk.ShowBanner(_bannerAdUnitId);
    }

    public void AgainLevel()
    {
        SceneManager.LoadScene(1);
    }

    public void NextLevel()
    {
        PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level") + 1);
        SceneManager.LoadScene(1);
    }

    public void PreviousLevel()
    {
        if (PlayerPrefs.GetInt("level") > 0)
        {
            PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level") - 1);
        }
        SceneManager.LoadScene(1);
    }
}
