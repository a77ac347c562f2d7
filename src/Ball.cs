using UnityEngine;

public class Ball : MonoBehaviour
{
    // Set while a shot is in hand.
    public bool _wait = false;
}
