/*
 * Inspector data for one level button: label, stage, lock state and stars.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour
{
    #region("all bien")

    public UnityEngine.UI.Text _levelText;

    public int _setStage;

    public int _unLocked;

    public GameObject _star1, _star2, _star3;
    #endregion
}
