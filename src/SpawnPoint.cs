using UnityEngine;

/// <summary>
/// Marks where the ball of a tutorial level spawns; TutorialLevels.SpawnPoint looks it up.
/// </summary>
public class SpawnPoint : MonoBehaviour
{
}
