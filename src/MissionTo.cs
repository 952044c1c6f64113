/*
 * Tracks the missions still open in a level. It gathers MissonCon components from its children and
 * removes each one as it is reported done. When none remain, it tells the parent's SetStar that
 * the level is won. A mission that comes undone is added back and the win is revoked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MissionTo : MonoBehaviour
{
    public List<MissonCon> _listMission = new List<MissonCon>();

    private void Start()
    {
        // A direct child needs a real type (neither Null nor NotWin), a non-empty _other and no
        // existing entry. The first grandchild of each child only needs a real type.
        for (int i = 0; i < this.transform.childCount; i++)
        {
            if (this.transform.GetChild(i).GetComponent<MissonCon>() != null && this.transform.GetChild(i).GetComponent<MissonCon>()._type != MissonCon.MissionType.Null && this.transform.GetChild(i).GetComponent<MissonCon>()._type != MissonCon.MissionType.NotWin && this.transform.GetChild(i).GetComponent<MissonCon>()._other != string.Empty && !_listMission.Contains(this.transform.GetChild(i).GetComponent<MissonCon>()))
            {
                _listMission.Add(this.transform.GetChild(i).GetComponent<MissonCon>());
            }
            if (this.transform.GetChild(i).childCount != 0 && this.transform.GetChild(i).GetChild(0).GetComponent<MissonCon>() != null && this.transform.GetChild(i).GetChild(0).GetComponent<MissonCon>()._type != MissonCon.MissionType.Null && this.transform.GetChild(i).GetChild(0).GetComponent<MissonCon>()._type != MissonCon.MissionType.NotWin)
            {
                _listMission.Add(this.transform.GetChild(i).GetChild(0).GetComponent<MissonCon>());
            }
        }
    }

    /// <summary>
    /// Example: with three tracked missions, reporting two leaves one. The third brings the count
    /// to 0 and SetStar._isWin runs. List.Remove drops only one occurrence.
    /// </summary>
    public void NhiemVuHoanThanh(MissonCon mc)
    {
        _listMission.Remove(mc);
        if (_listMission.Count == 0)
        {
            SetStar _star = this.transform.parent.GetComponent<SetStar>();
            _star._isWin();
        }
    }

    /// <summary>
    /// Acts only if mc had already been removed. It then revokes the win and clears SetStar._c.
    /// </summary>
    public void _comeBackHome(MissonCon mc)
    {
        if (!_listMission.Contains(mc))
        {
            _listMission.Add(mc);
            SetStar _star = this.transform.parent.GetComponent<SetStar>();
            _star._noWin();
            _star._c = null;
        }
    }

    /// <summary>
    /// Adds with no duplicate check, so mc may need more than one completion report before it
    /// leaves the list.
    /// </summary>
    public void _cantWin(MissonCon mc)
    {
        _listMission.Add(mc);
    }
}
