/*
 * Builds a level's layout in Awake by cloning nine prefabs, one per category, under this object.
 * Each clone is placed from the matching list of serialized transform records. Every category runs
 * the same steps: instantiate the prefab, reparent it here, then write local position, scale and,
 * for most categories, rotation from the record. Categories run in a fixed order, so the children
 * appear grouped by category in that order. _wallColorSet records also carry a tint that is
 * applied to the clone's SpriteRenderer.
 */
using System.Collections.Generic;
using UnityEngine;

public class InstanteObj : MonoBehaviour
{
    #region("Objset class")
    /// <summary>
    /// One placement record edited in the Inspector. _objRot holds Euler angles in degrees and is
    /// read only by the other-object, wall and magnet sections, so ball and undrawn clones keep the
    /// prefab's rotation.
    /// </summary>
    [System.Serializable]
    public class Objset
    {
        public Vector3 _objPos, _objScale, _objRot;
    }
    #endregion
    #region("Objs class")
    /// <summary>
    /// The same placement record plus a color, used only for _wallColorSet clones. Their prefab
    /// must carry a SpriteRenderer, or GetComponent returns null and setting color throws.
    /// </summary>
    [System.Serializable]
    public class Objs
    {
        public Vector3 _objPos, _objScale, _objRot;
        public Color color;
    }
    #endregion

    /// <summary>
    /// Prefabs are paired by name with the lists below. A list with entries needs its prefab
    /// assigned, since Instantiate on a null original throws.
    /// </summary>
    public GameObject _ball, _unDrawn, _otherObj, _wall, _ballMagnetCong, _ballMagnetTru, _wallMagnetCong, _wallMagnetTru, _wallColor;
    public List<Objset> _ballSet, _unDrawnSet, _otherObjSet, _wallSet,
                        _ballMagnetCongSet, _ballMagnetTruSet,
                        _wallMagnetCongSet, _wallMagnetTruSet;
    public List<Objs> _wallColorSet;
    /// <summary>
    /// Awake runs before any Start in the scene, so the spawned layout exists by the time other
    /// scripts start. Null or empty lists spawn nothing.
    /// </summary>
    private void Awake()
    {
        #region("Instante Ball")
        if (_ballSet != null)
        {
            foreach (var _i in _ballSet)
            {
                GameObject _clone = Instantiate(_ball);
                // SetParent keeps world position by default, but the local writes that follow
                // replace it. Record values are therefore relative to this object and scaled by
                // its scale; e.g. _objPos (1,0,0) under an unrotated parent scaled 2 lands 2 world
                // units to the right.
                _clone.transform.SetParent(this.transform);
                _clone.transform.localPosition = _i._objPos;
                _clone.transform.localScale = _i._objScale;
            }
        }
        #endregion
        #region("Instante Un Draw Thing")
        if (_unDrawnSet != null)
        {
            foreach (var _i in _unDrawnSet)
            {
                GameObject _clone = Instantiate(_unDrawn);
                _clone.transform.SetParent(this.transform);
                _clone.transform.localPosition = _i._objPos;
                _clone.transform.localScale = _i._objScale;
                // Moves the clone to the end of this object's child list at spawn time; clones
                // from later sections are still added after it.
                _clone.transform.SetAsLastSibling();
            }
        }
        #endregion
        #region("Instante Other things")
        if (_otherObjSet != null)
        {
            foreach (var _i in _otherObjSet)
            {
                GameObject _clone = Instantiate(_otherObj);
                _clone.transform.SetParent(this.transform);
                _clone.transform.localPosition = _i._objPos;
                _clone.transform.localScale = _i._objScale;
                _clone.transform.localEulerAngles = _i._objRot;
            }
        }
        #endregion
        #region("Instante wall")
        if (_wallSet != null)
        {
            foreach (var _i in _wallSet)
            {
                GameObject _clone = Instantiate(_wall);
                _clone.transform.SetParent(this.transform);
                _clone.transform.localPosition = _i._objPos;
                _clone.transform.localEulerAngles = _i._objRot;
                _clone.transform.localScale = _i._objScale;
            }
        }
        #endregion
        #region("Instante Ball magnet")
        if (_ballMagnetCongSet != null)
        {
            foreach (var _i in _ballMagnetCongSet)
            {
                GameObject _clone = Instantiate(_ballMagnetCong);
                _clone.transform.SetParent(this.transform);
                _clone.transform.localPosition = _i._objPos;
                _clone.transform.localScale = _i._objScale;
                _clone.transform.localEulerAngles = _i._objRot;
            }
        }
        if (_ballMagnetTruSet != null)
        {
            foreach (var _i in _ballMagnetTruSet)
            {
                GameObject _clone = Instantiate(_ballMagnetTru);
                _clone.transform.SetParent(this.transform);
                _clone.transform.localPosition = _i._objPos;
                _clone.transform.localScale = _i._objScale;
                _clone.transform.localEulerAngles = _i._objRot;
            }
        }
        #endregion
        #region("Instante wall magnet")
        if (_wallMagnetCongSet != null)
        {
            foreach (var _i in _wallMagnetCongSet)
            {
                GameObject _clone = Instantiate(_wallMagnetCong);
                _clone.transform.SetParent(this.transform);
                _clone.transform.localPosition = _i._objPos;
                _clone.transform.localEulerAngles = _i._objRot;
                _clone.transform.localScale = _i._objScale;
            }
        }
        if (_wallMagnetTruSet != null)
        {
            foreach (var _i in _wallMagnetTruSet)
            {
                GameObject _clone = Instantiate(_wallMagnetTru);
                _clone.transform.SetParent(this.transform);
                _clone.transform.localPosition = _i._objPos;
                _clone.transform.localEulerAngles = _i._objRot;
                _clone.transform.localScale = _i._objScale;
            }
        }
        #endregion
        #region("Instante wall color")
        if (_wallColorSet != null)
        {
            foreach (var _i in _wallColorSet)
            {
                GameObject _clone = Instantiate(_wallColor);
                _clone.transform.SetParent(this.transform);
                _clone.transform.localPosition = _i._objPos;
                _clone.transform.localEulerAngles = _i._objRot;
                _clone.transform.localScale = _i._objScale;
                _clone.GetComponent<SpriteRenderer>().color = _i.color;
            }
        }
        #endregion
    }
}
