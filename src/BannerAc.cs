/*
 * Whenever this component is enabled, it calls OpenBannerMax on GameManager.gmali.
 */
using UnityEngine;

public class BannerAc : MonoBehaviour
{
    private void OnEnable()
    {
        GameManager.gmali.OpenBannerMax();
    }

    private void OnDisable()
    {
    }
}
