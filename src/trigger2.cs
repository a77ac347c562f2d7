/*
 * Drops this object after a delay once the player touches it: a Player-tagged collision starts a
 * coroutine that waits bekleme_sure seconds, then sets fall, which Update uses to make the
 * rigidbody non-kinematic.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class trigger2 : MonoBehaviour
{
    [Range(0, 5)]
    public float bekleme_sure;
    private bool fall;
    void OnEnable()
    {
        fall = false;
    }
    IEnumerator bekle(float sure)
    {
  
        yield return new WaitForSeconds(sure);
      
        fall = true;
    }
    void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.tag=="Player")
        {
            // Each Player contact starts its own wait; later contacts only set fall again.
            StartCoroutine(bekle(bekleme_sure));
          
           
        }

    }
    private void Update()
    {
        if (fall)
        {
            GetComponent<Rigidbody>().isKinematic = false;

        }
    }
}
