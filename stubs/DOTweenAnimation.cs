// Stand-in for DOTween's DOTweenAnimation component (no package registry serves DOTween), not a
// rebuild: DOPlay moves its object to the animation's end position over the animation's duration,
// in scaled time.
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public Vector3 endPosition;
        public float duration = 1;
        public bool played;

        public void DOPlay()
        {
            played = true;
            StartCoroutine(Move(transform.position));
        }

        IEnumerator Move(Vector3 from)
        {
            for (float t = 0; t < duration;)
            {
                yield return null;
                t += Time.deltaTime;
                transform.position = Vector3.Lerp(from, endPosition, t / duration);
            }
        }
    }
}
