/*
 * Turns a swipe on a UI image into a throw of the ball taken from BallManager. Presses alternate
 * through ResetBall: one arms throwing (_ilk), the next resets the ball and disarms, and the drag
 * handlers do nothing while disarmed. During a drag a coroutine lowers time the longer it lasts,
 * and the ball spins against horizontal finger motion. On release the ball gets a torque scaled by
 * time and a velocity change whose size is picked from mesafe1 to mesafe8 by how far the finger
 * rose.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
[RequireComponent(typeof(Image))]
public class touch_control : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler
{
    public GameObject levelManager;
    Rigidbody rb;
    /// <summary>
    /// temp_x is the drag's starting x and picks the release spin direction; temp_x1 is the last x
    /// seen while dragging.
    /// </summary>
    public float temp_x,temp_x1;
    public float temp_y, temp_y2;
    [Range(0, 100000)]
    public float hiz;
    [Range(0, 100000)]
    public float hiz2;
    public Vector3 temp_pos_ball;
    /// <summary>
    /// True while a throw is armed; ResetBall toggles it on every press.
    /// </summary>
    public bool _ilk; 
    private bool _fail;
    public bool _autoReset; 
    public BallManager _ballManager;
    private Ball _ball;
    public GameObject tut1, tut2;
    /// <summary>
    /// Set on release and cleared on the next press; trigger_donen_top plays its hit effects only
    /// while it is set.
    /// </summary>
    public bool bas2;
    public bool bas;
    public bool bakma;
    public GameObject trail;
    /// <summary>
    /// Charge value: reset to 3 after every throw and lowered by artis every 0.1 s while dragging;
    /// it scales spin torque, sound pitch and trail length.
    /// </summary>
    public float time;
    public GameObject look_obje;
    [Range(0, 3000)]
    public int mesafe1;
    [Range(0, 3000)]
    public int mesafe2;
    [Range(0, 3000)]
    public int mesafe3;
    [Range(0, 3000)]
    public int mesafe4;
    [Range(0, 3000)]
    public int mesafe5;

    [Range(0, 3000)]
    public int mesafe6;
    [Range(0, 3000)]
    public int mesafe7;
    [Range(0, 3000)]
    public int mesafe8;
    [Range(0, 2)]
    public float artis;
    public Vector3 vect;
    private void OnEnable()
    {
      
        if (PlayerPrefs.GetInt("Tut")==0)
        {
            tut1.gameObject.SetActive(true);
        }
        _ilk = false;
        _ball = _ballManager.GetBall();
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        // Runs before the _ilk check, so even a disarmed drag sets this flag on the ball.
        _ball.GetComponent<trigger_donen_top>().deliksiz = true;
        if (!_ilk)
            return;
        _fail = false;
        _ball._wait = true;
        temp_pos_ball = _ball.transform.position;
        rb = _ball.GetComponent<Rigidbody>();
        temp_x = eventData.position.x;
        temp_x1 = eventData.position.x;
        temp_y = eventData.position.y;
        temp_y2= eventData.position.y;
        bas = true;
        StartCoroutine(basla1());
    }
    /// <summary>
    /// Example with artis 0.5 and time 3: ticks give 2.5, 2, 1.5, 1, 0.5, 0, and the check stops at
    /// 0, so time can end below 0.2 by up to artis.
    /// </summary>
    private IEnumerator basla1()
    {
      
        while (bas)
        {
            time = time - artis;
            if (time <= 0.2f)
                bas = false;
            yield return new WaitForSeconds(0.1f);
        }
       
    }
    private void Start()
    {
        bakma = false;
        Application.targetFrameRate = -1;
    }
    private void Update()
    {
        if (!levelManager.transform.GetChild(0).gameObject.activeSelf)
        {
            tut2.gameObject.SetActive(false);
        }
        if (Input.GetKeyDown(KeyCode.G))
        {
            _ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
            _ball.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            bakma = true;
        }
        if (bakma)
        {
            trail.GetComponent<TrailRenderer>().time = time;
        }
    }
    public void OnDrag(PointerEventData data)
    {
        if (!_ilk)
            return;
        bakma = true;
        Debug.Log("ondrag");
        Vector3 screenMousePos = Input.mousePosition;
        screenMousePos.z = _ball.transform.position.z- Camera.main.transform.position.z; // distance to camera instead of distance to centre.
        look_obje.transform.position = Camera.main.ScreenToWorldPoint(screenMousePos); // convert to world point.
        look_obje.transform.position = new Vector3(look_obje.transform.position.x, look_obje.transform.position.y, 0);
     

        // Each horizontal move turns the ball 4 degrees about z against the finger: leftward gives
        // positive rotation, rightward negative.
        if (data.position.x < temp_x1)
        {
            _ball.transform.Rotate(Vector3.forward * 4);
            temp_x1 = data.position.x;

        }
        if (data.position.x > temp_x1)
        {
            _ball.transform.Rotate(-Vector3.forward * 4);
            temp_x1 = data.position.x;

        }


    }
    private void SetDraggedPosition(PointerEventData data)
    {
    }
    public void tekrar_tut()
    {
        if (PlayerPrefs.GetInt("Oncegiris") != 1)
        { 
        tut2.gameObject.SetActive(true);
        }

    }
    public void OnEndDrag(PointerEventData data)
    {
        if (PlayerPrefs.GetInt("Tut")==0)
        {
            tut1.gameObject.SetActive(false);
            Invoke("tekrar_tut", 3);
            PlayerPrefs.SetInt("Tut", 1);
        }
        if (!_ilk)
            return;
        bas2 = true;
        _ball.GetComponent<AudioSource>().pitch = time/3;
        _ball.GetComponent<AudioSource>().Play();
        _autoReset = true;
        bakma = false;
       
        _ball.transform.GetComponent<Rigidbody>().maxAngularVelocity = 15;
       
         // Spin impulse of 4 × time about z: negative when released at or right of the start x,
         // positive when left of it.
         if (data.position.x >= temp_x)
         {
           
          _ball.transform.GetComponent<Rigidbody>().AddTorque(new Vector3(0, 0, -4 * time), ForceMode.Impulse);
        }
        else if (data.position.x < temp_x)
         {
            
        _ball.transform.GetComponent<Rigidbody>().AddTorque(new Vector3(0, 0, (4 * time)), ForceMode.Impulse);
        }
         Debug.Log("posx" + (data.position.x - temp_x));
          Debug.Log("posy" + (data.position.y - temp_y));
        Debug.Log("yuksek"+Screen.height * .875f);

         // Drag offset as screen fractions; only its direction is used, and a zero offset
         // normalizes to zero, giving no force.
         vect = new Vector3(((data.position.x - temp_x)/Screen.width), ((data.position.y - temp_y)/Screen.height), 0);
        

        // Bands by upward distance dy: dy ≤ h/8, including any downward drag, uses mesafe1; each
        // later band spans h/8. Example h = 1600, dy = 500: 400 ≤ 500 < 600, so mesafe3. dy ≥ h
        // adds no force.
        if ((data.position.y - temp_y) <= Screen.height / 8f)
        {
            rb.AddForce(vect.normalized*mesafe1,ForceMode.VelocityChange);
            Debug.Log("dusuk1");
        }
        else if (((data.position.y - temp_y) >= Screen.height / 8f) && ((data.position.y - temp_y) < Screen.height * .25f))
        {
            rb.AddForce(vect.normalized * mesafe2, ForceMode.VelocityChange);
            Debug.Log("dusuk2");
        }
        else if (((data.position.y - temp_y) >= Screen.height * .25f) && ((data.position.y - temp_y) < Screen.height*.375f))
        {
            rb.AddForce(vect.normalized * mesafe3, ForceMode.VelocityChange);
            Debug.Log("dusuk3");
        }
        else if (((data.position.y - temp_y) >= Screen.height * 0.375f) && ((data.position.y - temp_y) < Screen.height*0.5f))
        {
            rb.AddForce(vect.normalized * mesafe4, ForceMode.VelocityChange);
            Debug.Log("dusuk4");
        }
        else if (((data.position.y - temp_y) >= Screen.height * 0.5f) && ((data.position.y - temp_y) < Screen.height * 0.625f))
        {
            rb.AddForce(vect.normalized * mesafe5, ForceMode.VelocityChange);
            Debug.Log("dusuk5");
        }
        else if (((data.position.y - temp_y) >= Screen.height * 0.625f) && ((data.position.y - temp_y) < Screen.height * 0.75f))
        {
            rb.AddForce(vect.normalized * mesafe6, ForceMode.VelocityChange);
            Debug.Log("dusuk6");
        }
        else if (((data.position.y - temp_y) >= Screen.height * 0.75f) && ((data.position.y - temp_y) < Screen.height * 0.875f))
        {
            rb.AddForce(vect.normalized * mesafe7, ForceMode.VelocityChange);
            Debug.Log("dusuk7");
        }
        else if (((data.position.y - temp_y) >= Screen.height * 0.875f) && ((data.position.y - temp_y) < Screen.height*1))
        {
            rb.AddForce(vect.normalized * mesafe8, ForceMode.VelocityChange);
            Debug.Log("dusuk8");
        }
        
        if (time > 0.12f)
        {
            _ball.GetComponent<AudioSource>().Play();
        }
        // Shortens the trail and ends the charge coroutine; time returns to 3 for the next throw.
        trail.GetComponent<TrailRenderer>().time = 0.1f;
        Debug.Log("time" + time);
        bas = false;
        time = 3;

        }
    public void OnPointerDown(PointerEventData eventData)
    {
        tut2.gameObject.SetActive(false);
        bas2 = false;
        ResetBall();
    }
    /// <summary>
    /// A press while armed disarms and asks BallManager to reset the ball; a press while disarmed
    /// arms the next drag.
    /// </summary>
    private void ResetBall()
    {

        if (_ilk)
        {
            _ilk = false;
            _ballManager.ResetBall();
        }
        else
        {
            _ilk = true;
        }
    }

}
