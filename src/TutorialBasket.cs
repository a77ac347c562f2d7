using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Swaps the basket mesh for its animated version when the ball enters, then hides the ball and
/// reports success once the animation clip has run.
/// </summary>
public class TutorialBasket : MonoBehaviour {
    public GameObject _animation;
    public GameObject _mesh;
    Animator anim;
    public TutorialBalls _tutorialBalls;
    public TutorialTouchControl _tutorialTouchControl;
    public AudioClip[] top_girdi, kapanma;
    Vector3 temp_pos;
    bool girdi;

    public GameObject particle_cop;
    /// <summary>
    /// Resets the basket each time it is enabled so a replayed level starts with the plain mesh,
    /// hidden children back at the basket position and no particle effect.
    /// </summary>
    private void OnEnable()
    {
        _mesh.SetActive(true);
        _animation.SetActive(false);
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(1).gameObject.SetActive(false);
        transform.GetChild(0).position = transform.position;
        transform.GetChild(1).position = transform.position;
        girdi = false;
        particle_cop.gameObject.SetActive(false);
    }

    void Awake()
    {
        anim =_animation.GetComponent<Animator>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // Zeroing the reset timer and turning off auto reset keep the level from resetting
            // while the scoring animation plays.
            _tutorialBalls._resetTime = 0;
            _tutorialTouchControl._autoReset = false;
            _animation.SetActive(true);
            _mesh.SetActive(false);
            // Touch input is switched off so the player cannot shoot again during the scoring
            // sequence.
            _tutorialTouchControl.enabled = false;
            anim.Play("durum1");
            StartCoroutine(Play(other.transform));
        }


        // Random.Range with int arguments excludes the upper bound, so this always picks a valid
        // index; an empty top_girdi array would make the indexing below fail.
        int sayi = Random.Range(0, top_girdi.Length);
        if (other.gameObject.tag == "Player")
        {
            transform.GetComponent<AudioSource>().clip = top_girdi[sayi];
            transform.GetComponent<AudioSource>().Play();
            // The closing sound starts at 70% of the new animator state's length.
            StartCoroutine(kapat_ses(0.7f));
            girdi = true;
            particle_cop.gameObject.SetActive(true);

        }
    }

    /// <summary>
    /// The ball is hidden at once and Succes is called only after one full animation length, read a
    /// frame after Play once the animator is in the new state, so the level advances after the basket
    /// finishes animating.
    /// </summary>
    IEnumerator Play(Transform other)
    {
        other.gameObject.SetActive(false);
        yield return null;
        yield return new WaitForSeconds(anim.GetCurrentAnimatorStateInfo(0).length);
        other.GetComponent<TutorialBall>().Succes();
    }

    /// <summary>
    /// Plays a random closing clip after the given part of the new animator state's length, read a
    /// frame after Play, replacing the clip set on entry.
    /// </summary>
    IEnumerator kapat_ses(float sure)
    {
        
        yield return null;
        yield return new WaitForSeconds(anim.GetCurrentAnimatorStateInfo(0).length * sure);
        int rand = Random.Range(0, kapanma.Length);
        transform.GetComponent<AudioSource>().clip = kapanma[rand];
        transform.GetComponent<AudioSource>().Play();


    }
}
