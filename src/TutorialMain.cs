/*
 * Forwards the play button's call to the TutorialCanvas on its parent object.
 */
using UnityEngine;

public class TutorialMain : MonoBehaviour
{
    private TutorialCanvas _tutorialCanvas;

    private void Awake()
    {
        _tutorialCanvas = transform.parent.GetComponent<TutorialCanvas>();
    }

    public void PlayTutorial()
    {
        _tutorialCanvas.PlayTutorial();
    }
}
