/*
 * Turns pointer input into a trail effect for the ball. Presses toggle _first, and drags only
 * count while it is set. A drag is timed in Update, and once the pointer has moved, the trail's
 * lifetime follows the time held.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchControl : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler
{
    public GameObject _lookObject;
    public TrailRenderer _trailRenderer;
    public BallManager _ballManager;

    public float _speed;
    public bool _touch2;
    public bool _first;
    public bool _autoReset;

    Ball _ball;
    Rigidbody _rb;
    Vector2 _tempPos;
    float _tempTime;

    bool _touch;
    bool _look;
    bool _fail;


    void Awake()
    {
        // The ball is fetched once here, so _ballManager must already be assigned when this object
        // wakes.
        _ball = _ballManager.GetBall();
        _rb = _ball.GetComponent<Rigidbody>();
    }
    void OnEnable()
    {
        _first = false;
        _look = false;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (!_first) return;
        _fail = false;
        _ball._wait = true;


        _tempPos = eventData.position;
        _touch = true;

    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!_first) return;
        _look = true;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        Debug.Log("time " + _tempTime);
        _tempTime = 0;
        _touch = false;
        Debug.Log("> " + eventData);
    }

    /// <summary>
    /// Presses alternate: the first press after enable arms dragging, and the next one disarms it
    /// and calls ResetBall.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        _touch2 = false;
        if (_first)
        {
            _first = false;
            _ballManager.ResetBall();

        }

        else
        {
            _first = true;

        }


    }

    void Update()
    {
        // _tempTime grows only while a drag is held and goes back to 0 when it ends.
        if (_touch) _tempTime += Time.deltaTime;

        if (_look) _trailRenderer.time = _tempTime;

    }

}
