using UnityEngine;

/// <summary>
/// The saved starting state of one level piece, recorded by TutorialLevels.SaveAllLevels.
/// </summary>
public class LevelObjects
{
    public Transform _transform;
    public Vector3 _position;
    public Quaternion _rotation;
    public Vector3 _scale;
    public bool _isKinematic;
    public bool _useGravity;
}
