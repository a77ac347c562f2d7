using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The tutorial's touch panel: a tap arms, a drag launches the ball along the drag, and the next tap
/// resets the ball and the level.
/// </summary>
public class TutorialTouchControl : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler
{
    public TutorialBalls _tutorialBalls;
    public bool _ilk;
    public bool _autoReset;
    public float _speed;

    TutorialBall _ball;
    Vector2 _startPos;

    void OnEnable()
    {
        _ilk = false;
        GetBall();
    }

    public void GetBall()
    {
        _ball = _tutorialBalls.GetBall();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (_ilk)
        {
            _ilk = false;
            _tutorialBalls.ResetBall();
        }
        else
        {
            _ilk = true;
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (!_ilk) return;
        _ball._wait = true;
        _startPos = eventData.position;
    }

    public void OnDrag(PointerEventData eventData)
    {
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (!_ilk) return;
        _autoReset = true;
        // The drag in fractions of the screen, so a longer drag shoots further.
        Vector3 _vect = new Vector3((eventData.position.x - _startPos.x) / Screen.width, (eventData.position.y - _startPos.y) / Screen.height, 0);
        _ball.GetComponent<Rigidbody>().AddForce(_vect * _speed, ForceMode.VelocityChange);
    }
}
