/*
 * Makes this rigidbody non-kinematic, so physics moves it, once something tagged dusen_cube
 * collides with it.
 */
using UnityEngine;

public class trigger : MonoBehaviour
{
    void OnEnable()
    {

    }
    void OnCollisionEnter(Collision collisionInfo)
    {
        if(collisionInfo.gameObject.tag=="dusen_cube")
        {
            transform.GetComponent<Rigidbody>().isKinematic = false;
        }
    }

}
