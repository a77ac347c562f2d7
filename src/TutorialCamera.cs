/*
 * Follows the tutorial ball with an orthographic camera: the view widens and moves up with the
 * ball above a height of 11, returns to a fixed low framing below 8, and stays still in between.
 */
using UnityEngine;

public class TutorialCamera : MonoBehaviour
{
    public TutorialBalls TutorialBalls;
    public float orthographicMin;
    public float orthographicMax;
    private void OnEnable()
    {
        if ((float)Screen.width / Screen.height > 1.95f)
        {

            // The size comes from the screen aspect: a 2340x1080 screen (ratio 2.17) gives
            // 23*1080/2340*0.5, about 5.31, as the minimum and 10.62 as the maximum.
            orthographicMin = 23f * Screen.height / Screen.width * 0.5f;
            orthographicMax = orthographicMin * 2;
        }
        else
        {
            orthographicMin = 20f * Screen.height / Screen.width * 0.5f;
            orthographicMax = orthographicMin * 2;
        }
    }

    void LateUpdate()
    {
        if (TutorialBalls.GetPosition().y > 11)
        {
            transform.position = Vector3.Lerp(transform.position, new Vector3(0, TutorialBalls.GetPosition().y, -10), 2 * Time.deltaTime);
            GetComponent<Camera>().orthographicSize = Vector2.Lerp(new Vector2(GetComponent<Camera>().orthographicSize, 0), new Vector2(orthographicMax, 0), 2 * Time.deltaTime).x;
        }
        else if (TutorialBalls.GetPosition().y < 8)
        {
            transform.position = Vector3.Lerp(transform.position, new Vector3(0, 7, -10), 5 * Time.deltaTime);
            GetComponent<Camera>().orthographicSize = Vector2.Lerp(new Vector2(GetComponent<Camera>().orthographicSize, 0), new Vector2(orthographicMin, 0), 5 * Time.deltaTime).x;
        }
    }
}
