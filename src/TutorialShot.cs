/*
 * Animates a swipe hint: a hand marker blinks on and off every _time seconds. While shown, it
 * eases from the start object's screen point toward the end object's, with a tail object following
 * in world space. The endpoints are recomputed each frame, and setting _stop halts the hand's
 * motion while the blinking goes on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialShot : MonoBehaviour {

	public GameObject _hand;
    Vector2 _startPos, _endPos;
    public bool _stop;
    public float _time;
    public GameObject _startObje, _endObje;
    public GameObject _tail, _infoPanel;
    private void Awake()
    {
        // The endpoints are screen coordinates, so the hand moves in screen space, while the tail
        // is converted back to world space with z forced to 0.
        _startPos = Camera.main.WorldToScreenPoint(_startObje.transform.position);
            _endPos = Camera.main.WorldToScreenPoint(_endObje.transform.position);
    }
    void OnEnable()
    {
        if (_hand)
        {
            _hand.SetActive(false);
            _hand.transform.position = _startPos;
            _tail.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(_hand.transform.position).x, Camera.main.ScreenToWorldPoint(_hand.transform.position).y, 0);
        }
        if (_infoPanel)
        {
            _infoPanel.SetActive(true);
        }
        StartCoroutine(Reset());
    }
    private void Update()
    {
        Awake();
        if (_stop) { }
        else if (_hand && _hand.activeSelf)
        {
            // Moves 5% of the remaining distance per frame, so the approach speed depends on the
            // frame rate.
            _hand.transform.position = Vector3.Lerp(_hand.transform.position, _endPos, 0.05f);
            _tail.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(_hand.transform.position).x, Camera.main.ScreenToWorldPoint(_hand.transform.position).y, 0);
            _tail.SetActive(true);
        }

        Vector2 _screenPos= Camera.main.WorldToScreenPoint(_startObje.transform.position);
        Debug.Log("@@@@@@@@@@@scren pos "+ _screenPos);
    }

    IEnumerator Reset()
    {
        while (gameObject.activeSelf && _hand)
        {
           
            // Each pass flips visibility; on hiding, the hand goes back to the start and the trail
            // is cleared so no streak joins the end to the start.
            _hand.SetActive(!_hand.activeSelf);
            _tail.SetActive(_hand.activeSelf);
            if (!_hand.activeSelf)
            {
                _hand.transform.position = _startPos;
                _tail.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(_hand.transform.position).x, Camera.main.ScreenToWorldPoint(_hand.transform.position).y, 0);
                _tail.GetComponent<TrailRenderer>().Clear();
            }
            
                yield return new WaitForSeconds(_time);
        }
    }
    public void Close()
    {
        _tail.SetActive(false);
        _infoPanel.SetActive(false);
    }
}
