/*
 * Handles the ball's collisions: a donen_kure-tagged hit makes the grandparent rigidbody of the
 * struck object non-kinematic, a layer 11 hit gives a medium haptic impact and clears deliksiz,
 * and while the panel's parent is active and touch_control reports a throw, the first child's
 * sound plays and the second child is shown at the first contact point.
 */
using UnityEngine;

public class trigger_donen_top : MonoBehaviour
{
    public GameObject panel;
    float temp_bounciness;
    public bool deliksiz=true;
    void Start()
    {
      
    }
    void OnCollisionEnter(Collision collisionInfo)
    {
        if(collisionInfo.gameObject.tag=="donen_kure")
        {
            Debug.Log("girdi");
            collisionInfo.transform.parent.parent.GetComponent<Rigidbody>().isKinematic = false;
        }
        if (collisionInfo.gameObject.layer == 11)
        {
            TapticPlugin.TapticManager.Impact(TapticPlugin.ImpactFeedback.Medium);
            // touch_control sets this back to true at each drag start, so it records whether the
            // current throw touched layer 11.
            deliksiz = false;

        }
        if (panel.transform.parent.gameObject.activeSelf && panel.GetComponent<touch_control>().bas2)
        {
            transform.GetChild(0).GetComponent<AudioSource>().Play();
            transform.GetChild(1).gameObject.SetActive(true);
            transform.GetChild(1).position = collisionInfo.contacts[0].point;
           
        }
        if(collisionInfo.gameObject.tag=="cop")
        {
            Debug.Log("cop---------------------------");
        }
    }
    private void Update()
    {
    }
}
