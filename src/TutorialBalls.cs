/*
 * Manages a group of child balls, showing one at a time, picked at random. SetTransform places the
 * chosen ball at x=15 and sets a flag. Update then glides and spins it toward the spawn point
 * until it is within 0.3 units, pins it there and has the canvas set up its UI. While touch
 * control's auto-reset flag is on, a ball with ground within 3 units below it for over 8 seconds
 * is reset. ResetBall picks a ball again and restores the stored spawn point and scale. It also
 * resets the level and the touch-control flags.
 */
using DG.Tweening;
using UnityEngine;
public class TutorialBalls : MonoBehaviour
{
    public TutorialCanvas _tutorialCanvas;
    public TutorialTouchControl _tutorialTouchControl;

    private int _currentBall = 0;
    private Vector3 _spawnPoint;
    private Vector3 _scale;
    private bool _active = true;
    private bool _rePlace = false;
    public float _resetTime;
    
    public void SelectBall()
    {

        // The integer overload of Random.Range excludes the maximum, so the index runs from 0 to
        // childCount-1; at least one child ball is needed.
        _currentBall = Random.Range(0, transform.childCount);
        DisableBall();
        transform.GetChild(_currentBall).gameObject.SetActive(true);
    }
    public void SetTransform(Vector3 _spawnPoint)
    {
        transform.GetChild(_currentBall).gameObject.SetActive(false);
        this._spawnPoint = _spawnPoint;
        // The ball starts at x=15 at the spawn height, and Update moves it in from there.
        transform.GetChild(_currentBall).position = new Vector3(15, _spawnPoint.y, 0);
        
        transform.GetChild(_currentBall).gameObject.SetActive(true);
        _rePlace = true;
        transform.GetComponent<AudioSource>().Play();
    }

    private void Update()
    {

        if (_rePlace)
        {
            // For spawn points above y=2 the ball is made kinematic with gravity off, so it is not
            // pulled down while gliding in.
            if (_spawnPoint.y > 2)
            {
                transform.GetChild(_currentBall).GetComponent<Rigidbody>().useGravity = false;
                transform.GetChild(_currentBall).GetComponent<Rigidbody>().isKinematic = true;
            }
            transform.GetChild(_currentBall).position = Vector3.Lerp(transform.GetChild(_currentBall).position, _spawnPoint, Time.deltaTime * 5);
            // Spin is proportional to the remaining x distance: with 2 units left it turns 10
            // degrees this frame, and it slows as the ball nears the target.
            transform.GetChild(_currentBall).Rotate(0, 0, (transform.GetChild(_currentBall).position.x - _spawnPoint.x) * 5);
            if (Sensitive(transform.GetChild(_currentBall).position, _spawnPoint))
            {
                _rePlace = false;
               
                transform.GetChild(_currentBall).position = _spawnPoint;
                transform.GetChild(_currentBall).GetComponent<Rigidbody>().isKinematic = true;
                _scale = transform.GetChild(_currentBall).localScale;
                _tutorialCanvas.SetUI();
            }
        }




        Rigidbody _ball = transform.GetChild(_currentBall).GetComponent<Rigidbody>();
        if (_tutorialTouchControl._autoReset)
        {
            RaycastHit _rh;
            // The timer only builds while the downward ray hits something within 3 units, and it
            // clears as soon as the ray misses.
            if (Physics.Raycast(transform.GetChild(_currentBall).position, Vector3.down, out _rh, 3f))
            {
                Debug.DrawRay(transform.GetChild(_currentBall).position, Vector3.down * 3, Color.yellow);
                _resetTime += Time.deltaTime;
                if (_resetTime > 8)
                {
                    _resetTime = 0;
                    ResetBall();
                }
            }
            else
            {
                _resetTime = 0;
                Debug.DrawRay(transform.GetChild(_currentBall).position, Vector3.down * 300, Color.red);
            }
        }

        // When ResetBall clears _active, the next frame in which the ball reports itself active
        // moves it to the current level's spawn point.
        if (_active == false && transform.GetChild(_currentBall).GetComponent<TutorialBall>()._active == true)
        {
            Vector3 _spawnPoint = _tutorialCanvas._tutorialLevels.SpawnPoint(_tutorialCanvas.ActiveLevel);

            transform.GetChild(_currentBall).position = _spawnPoint;

            _active = true;
        }
    }

    public void ActiveBall()
    {
        transform.GetChild(_currentBall).GetComponent<Rigidbody>().useGravity = true;
        transform.GetChild(_currentBall).GetComponent<TutorialBall>().Activate();
    }

    public Vector3 GetPosition()
    {
        return transform.GetChild(_currentBall).position;
    }

    public void SetHeart(int heart)
    {
        
    }

    public void Fail()
    {
    }

    public void Succes(int _currentLife)
    {
        _tutorialCanvas.Succes(_currentLife);
    }

    [ContextMenu("ResetBall")]
    public void ResetBall()
    {
       

        Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@ reset ball");

        SelectBall();
        
        ActiveBall();
        _tutorialTouchControl.enabled = true;
        _tutorialTouchControl.GetBall();
        
        _tutorialCanvas.GetLevel();
        // ActiveBall has already set the ball's own _active, so clearing this flag makes Update
        // move the ball to the level spawn point on the next frame.
        _active = false;
        transform.GetChild(_currentBall).GetComponent<Rigidbody>().isKinematic = true;
        _tutorialTouchControl._autoReset = false;

        transform.GetChild(_currentBall).gameObject.SetActive(false);
        transform.GetChild(_currentBall).position = _spawnPoint;
        transform.GetChild(_currentBall).localScale = _scale;
        transform.GetChild(_currentBall).GetComponent<Rigidbody>().velocity = Vector3.zero;
        transform.GetChild(_currentBall).gameObject.SetActive(true);
        _tutorialCanvas._tutorialLevels.LevelReset();
        transform.GetChild(_currentBall).GetComponent<TutorialBall>().Fail();
        transform.GetChild(_currentBall).GetComponent<TutorialBall>().EndGame();
        transform.GetChild(_currentBall).GetComponent<TutorialBall>()._wait = false;
        transform.GetChild(_currentBall).GetComponent<Rigidbody>().isKinematic = false;
        _tutorialTouchControl._ilk = false;
    }

    /// <summary>
    /// Returns true when source lies strictly within 0.3 of target on both x and y, ignoring z;
    /// with target x 5, a source x of 4.8 passes and 4.6 fails.
    /// </summary>
    private bool Sensitive(Vector3 source, Vector3 target)
    {
        Vector3 _errorArea = new Vector3(0.3f, 0.3f, 0);

        if (source.x + _errorArea.x > target.x && source.x - _errorArea.x < target.x)
        {
            if (source.y + _errorArea.y > target.y && source.y - _errorArea.y < target.y)
            {
                return true;
            }
        }

        return false;
    }

    public void SetLayer(int _layer)
    {
        
        // Sets the layer on every child ball, whether active or not.
        foreach (Transform child in transform)
        {
            child.gameObject.layer = _layer;
        }
    }

    public TutorialBall GetBall()
    {
        return transform.GetChild(_currentBall).GetComponent<TutorialBall>();
    }

    public void DisableBall()
    {
        for(int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }
}
