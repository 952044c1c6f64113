/*
 * Spawns the currently selected level prefab from Func._instance._levelLoad under _tran, at zero
 * local position and unit scale, and makes it the first sibling there.
 */
using UnityEngine;

public class LoadLevelPlay : MonoBehaviour
{
    public Transform _tran;

    public GameObject _gb;

    GameObject level;
    public int _levelNum = 1;

    void Start()
    {
        if (Func._instance == null)
        {
            _gb.SetActive(true);
        }

        // Clears the win flag before a level starts.
        Func._instance.IsWin = false;
        // A LevelSelect of 0 means no level has been chosen yet. In that case _levelNum, set in
        // the Inspector, becomes the selection and time is frozen. If _levelNum is also 0, nothing
        // is spawned.
        if (Func._instance.LevelSelect == 0)
        {
            Func._instance.LevelSelect = _levelNum;
            Time.timeScale = 0;
            if (_levelNum == 0) return;
            level = Instantiate(Func._instance._levelLoad[Func._instance.LevelSelect]);
            level.transform.SetParent(_tran);
            level.transform.localPosition = Vector3.zero;
            level.transform.localScale = Vector2.one;
            level.transform.SetAsFirstSibling();

        }

        else
        {
            // A level already chosen elsewhere is spawned with the same placement and without
            // changing the time scale.
            level = Instantiate(Func._instance._levelLoad[Func._instance.LevelSelect]);
            level.transform.SetParent(_tran);
            level.transform.localPosition = Vector3.zero;
            level.transform.localScale = Vector2.one;
            level.transform.SetAsFirstSibling();
        }
    }
}
