/*
 * Represents one physics ball in the tutorial. It holds its Rigidbody and state flags that
 * TutorialBalls reads. Activate frees the ball to move, and Succes passes the life count up to the
 * parent TutorialBalls.
 */
using UnityEngine;
public class TutorialBall : MonoBehaviour
{
    private Rigidbody rb;
    public bool _ready = false;
    public bool _active = false;
    public bool _wait = false;
    public int _currentLife = 0; 
    private float _rotation = 0;
    private void Awake()
    {
        rb = GetComponent<Rigidbody>();
    }
    public void Fail()
    {
       
    }
    public void EndGame()
    {
        if (_currentLife == 0)
        {
           
        }
    }
    [ContextMenu("ResetBall")]
    private void ResetBall()
    {
         rb.constraints = RigidbodyConstraints.FreezePositionZ;
    }
    [ContextMenu("Activate")]
    public void Activate()
    {
        _active = true;
        rb.isKinematic = false;
        // Freezing Z position and X/Y rotation keeps the ball moving in the X-Y plane, spinning
        // only about Z.
        rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
        rb.isKinematic = false;
    }
    [ContextMenu("Succes")]
    public void Succes()
    {
        transform.parent.GetComponent<TutorialBalls>().Succes(_currentLife);
    }
}
