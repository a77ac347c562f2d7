using UnityEngine;

public class BallManager : MonoBehaviour
{
    private Vector3 _startPosition;

    private void Awake()
    {
        _startPosition = GetBall().transform.position;
    }

    public Ball GetBall()
    {
        return GetComponentInChildren<Ball>();
    }

    /// <summary>
    /// Puts the ball back where it stood when the scene started and stops it.
    /// </summary>
    public void ResetBall()
    {
        Ball _ball = GetBall();
        _ball.transform.position = _startPosition;
        _ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
        _ball.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        _ball._wait = false;
    }
}
