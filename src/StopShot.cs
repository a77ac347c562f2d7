/*
 * Calls the tutorial's StopShot on the second trigger entry after each enable, and only if that
 * collider is tagged Player.
 */
using UnityEngine;

public class StopShot : MonoBehaviour
{
    public TutorialGame TutorialShot;
    float _ilk;
    void OnEnable()
    {
        _ilk = 0;
    }

    private void OnTriggerEnter(Collider other)
    {
        if(_ilk == 1 && other.tag == "Player")
        {
            TutorialShot.StopShot();
            Debug.Log("sssdsa");
        }
        _ilk++;
    }
}
