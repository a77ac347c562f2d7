/*
 * Treats each child of this object as one tutorial level and animates its pieces into place.
 * SaveAllLevels must run first: it records each piece's position, rotation, scale and rigidbody
 * flags, indexed by child order. SelectLevel scatters the chosen level's pieces off screen, and
 * Update slides them back each frame until all of them rest on their saved positions. It then
 * restores their physics and asks the canvas to spawn the ball. LevelReset snaps pieces back
 * without animation.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialLevels : MonoBehaviour {

    public TutorialCanvas _tutorialCanvas;
    private int _levelId;

    /// <summary>
    /// The outer index is the level's child index; the inner list holds that level's direct
    /// children in hierarchy order.
    /// </summary>
    public List<List<LevelObjects>> _allLevels = new List<List<LevelObjects>>();

    /// <summary>
    /// Set when pieces are scattered and cleared once all have arrived; while it is set, Update
    /// animates them.
    /// </summary>
    private bool _rePlace;

    public void SaveAllLevels()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            List<LevelObjects> _levelObjects = new List<LevelObjects>();
            foreach (Transform _child in transform.GetChild(i))
            {
                // Pieces start hidden; PlaceLevelObjects and SpawnPoint turn them back on.
                _child.gameObject.SetActive(false);
                LevelObjects _lvlObje = new LevelObjects();
                _lvlObje._transform = _child;
                // Position and rotation are stored as world values, scale as a local value.
                _lvlObje._position = new Vector3(_child.position.x, _child.position.y, _child.position.z);
                _lvlObje._rotation = new Quaternion(_child.rotation.x, _child.rotation.y, _child.rotation.z, _child.rotation.w);
                _lvlObje._scale = new Vector3(_child.localScale.x, _child.localScale.y, _child.localScale.z);
                if (_child.GetComponent<Rigidbody>())
                {
                    _lvlObje._isKinematic = false;
                    _lvlObje._useGravity = false;
                    _lvlObje._isKinematic = _child.GetComponent<Rigidbody>().isKinematic;
                    _lvlObje._useGravity = _child.GetComponent<Rigidbody>().useGravity;
                }

                _levelObjects.Add(_lvlObje);
            }
            _allLevels.Add(_levelObjects);
        }
    }

    public void CloseLevels()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    public void SelectLevel(int _levelId)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
        this._levelId = _levelId;
        // The index is not range-checked, so it must name an existing child.
        transform.GetChild(_levelId).gameObject.SetActive(true);
        PlaceLevelObjects();
    }

    public Vector3 SpawnPoint(int _levelId)
    {
        // Turns on the level and each of its pieces so that a SpawnPoint under it can be found;
        // without one, the origin is returned.
        transform.GetChild(_levelId).gameObject.SetActive(true);
        foreach (Transform item in transform.GetChild(_levelId))
        {
            item.gameObject.SetActive(true);
        }
        var _temp = transform.GetChild(_levelId).GetComponentInChildren<SpawnPoint>();
        if (_temp)
        {
            return _temp.transform.position;
        }
        return new Vector3();
    }

    [ContextMenu("level reset")]
    public void LevelReset()
    {
        // The level is hidden while its pieces are moved back, then shown again at their saved
        // state.
        transform.GetChild(_tutorialCanvas.ActiveLevel).gameObject.SetActive(false);
        List<LevelObjects> _level = _allLevels[_levelId];
        foreach (LevelObjects _levelObjects in _level)
        {
            _levelObjects._transform.position = _levelObjects._position;
            _levelObjects._transform.rotation = _levelObjects._rotation;
            _levelObjects._transform.localScale = _levelObjects._scale;
            if (_levelObjects._transform.GetComponent<Rigidbody>())
            {
                // Clears velocity, then puts back the saved kinematic and gravity flags.
                _levelObjects._transform.GetComponent<Rigidbody>().isKinematic = true;
                _levelObjects._transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
                _levelObjects._transform.GetComponent<Rigidbody>().isKinematic = _levelObjects._isKinematic;
                _levelObjects._transform.GetComponent<Rigidbody>().useGravity = _levelObjects._useGravity;
            }
        }
        transform.GetChild(_tutorialCanvas.ActiveLevel).gameObject.SetActive(true);
    }

    [ContextMenu("PlaceLevelObjects")]
    void PlaceLevelObjects()
    {
        List<LevelObjects> _level = _allLevels[_levelId];
        foreach (LevelObjects _levelObjects in _level)
        {
            Transform _tempTransform = _levelObjects._transform;
            // Pieces at y <= 5 slide in from their side at their own height; higher ones from the
            // side's top corner.
            if (_tempTransform.position.x >= 0 && _tempTransform.position.y <= 5)
            {
                // A piece saved at (3, 2, 1) starts at (15, 2, 0), and one at (-4, 9, 0) starts at
                // (-15, 15, 0); the slide in Update brings back the saved z as well.
                _tempTransform.position = new Vector3(15, _tempTransform.position.y, 0);
            }
            else if (_tempTransform.position.x < 0 && _tempTransform.position.y <=5)
            {
                _tempTransform.position = new Vector3(-15, _tempTransform.position.y, 0);
            }
            else if (_tempTransform.position.x >= 0 && _tempTransform.position.y > 5)
            {
                _tempTransform.position = new Vector3(15, 15, 0);
            }
            else if (_tempTransform.position.x < 0 && _tempTransform.position.y >= 5)
            {
                _tempTransform.position = new Vector3(-15, 15, 0);
            }
            if (_tempTransform.GetComponent<Rigidbody>())
            {
                Debug.Log("--------- "+_tempTransform.name + " "+ _tempTransform.GetComponent<Rigidbody>().isKinematic);
                // Kinematic while sliding so that physics does not pull pieces off their path;
                // Update restores the saved flag afterwards.
                _tempTransform.GetComponent<Rigidbody>().isKinematic = true;
            }
            _tempTransform.gameObject.SetActive(true);
        }
        transform.GetChild(_tutorialCanvas.ActiveLevel).gameObject.SetActive(true);
        _rePlace = true;
    }
    private void Update()
    {
        if (_rePlace)
        {
            List<LevelObjects> _level = _allLevels[_levelId];
            foreach (LevelObjects _levelObjects in _level)
            {
                // Each frame closes a fraction of the gap: at 60 fps that is 5/60, about 8%, so
                // the pieces ease in.
                _levelObjects._transform.position = Vector3.Lerp(_levelObjects._transform.position, _levelObjects._position, Time.deltaTime*5);
                // Lerp never reaches the target exactly, so a piece within 0.01 on x and y snaps
                // to its saved position.
                if (Sensitive(_levelObjects._transform.position, _levelObjects._position))
                {
                    _levelObjects._transform.position = _levelObjects._position;
                }
                if (_levelObjects._transform.GetComponent<Rigidbody>())
                {
                    _levelObjects._transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
                } 
            }

            foreach (LevelObjects _levelObjects in _level)
            {
                // The whole level waits until every piece has snapped; a single piece still moving
                // delays the physics restore and the ball.
                if (_levelObjects._transform.position != _levelObjects._position)
                {
                    return;
                }
            }

            foreach (LevelObjects _levelObjects in _level)
            {
                if (_levelObjects._transform.GetComponent<Rigidbody>())
                {
                    _levelObjects._transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
                    _levelObjects._transform.GetComponent<Rigidbody>().useGravity = _levelObjects._useGravity;
                    _levelObjects._transform.GetComponent<Rigidbody>().isKinematic = _levelObjects._isKinematic;
                }
            }
            // The ball is spawned only after the layout has settled.
            _tutorialCanvas.SetBall();
            _rePlace = false;
        }
    }

    bool Sensitive(Vector3 source, Vector3 target)
    {
        // z is ignored; only x and y must lie strictly within 0.01 of the target.
        Vector3 _optValue = new Vector3(0.01f, 0.01f, 0);
        if (
            source.x + _optValue.x > target.x && source.x - _optValue.x < target.x &&
            source.y + _optValue.y > target.y && source.y - _optValue.y < target.y)
        {
            return true;
        }
        return false;
    }
}
