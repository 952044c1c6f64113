/*
 * Watches 2D trigger and collision contacts with objects tagged _other and, depending on _type,
 * reports the mission as done, undone or unwinnable to the MissionTo on the object tagged Level.
 * Enter, stay and exit callbacks pair up so some types complete on contact and revert on leaving,
 * while Thoat works the other way round. In levels 30, 32 and 46 the ball-in-cup type also updates
 * counters in Level38 and in a Level40 two levels up the hierarchy.
 */
using UnityEngine;

public class MissonCon : MonoBehaviour
{
    public enum MissionType
    {
        Cham,
        Thoat,
        Cham_Thoat,
        ManyBallInCup,
        Enter,
        Stay,
        Null,
        NotWin,
        Xoay,
    }
    private MissionTo _nhiemVu;
    public MissionType _type;
    public int _numBallToWin = 3;
    public string _other;
    private setID _id;
    private Level40 _lv40;
    /// <summary>
    /// Keeps a Stay mission from reporting again on every physics step while contact lasts; exit
    /// clears it.
    /// </summary>
    private bool _isCheck;
    private Rigidbody2D _rigi;
    private void Start()
    {
        _nhiemVu = GameObject.FindGameObjectWithTag("Level").GetComponent<MissionTo>();
        // Without the shared Func instance the level-specific lookups below are skipped, but
        // _nhiemVu is already set.
        if (Func._instance == null)
        {
            return;
        }
        if (Func._instance.LevelSelect == 32 || Func._instance.LevelSelect == 47)
        {
            _lv40 = transform.parent.parent.GetComponent<Level40>();
            _id = transform.parent.GetComponent<setID>();
        }
        if (GetComponent<Rigidbody2D>() == null)
        {
            return;
        }
        _rigi = GetComponent<Rigidbody2D>();
    }
    /// <summary>
    /// Each report re-finds MissionTo if it is still null, which covers a callback arriving before
    /// Start has run.
    /// </summary>
    public void _hoanThanhNhiemVu()
    {
        if (_nhiemVu == null)
        {
            _nhiemVu = GameObject.FindGameObjectWithTag("Level").GetComponent<MissionTo>();
        }
        _nhiemVu.NhiemVuHoanThanh(this);
    }
    public void _chuaHoanThanh()
    {
        if (_nhiemVu == null)
        {
            _nhiemVu = GameObject.FindGameObjectWithTag("Level").GetComponent<MissionTo>();
        }
        _nhiemVu._comeBackHome(this);
    }
    public void _winHo()
    {
        if (_nhiemVu == null)
        {
            _nhiemVu = GameObject.FindGameObjectWithTag("Level").GetComponent<MissionTo>();
        }
        _nhiemVu._cantWin(this);
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.tag == _other)
        {
            if (_type == MissionType.Cham || _type == MissionType.Cham_Thoat)
            {
                _hoanThanhNhiemVu();
            }
        }
        // Counts down per matching entry and completes only on landing at zero: with 3, the third
        // ball completes, a fourth makes it -1 and reports nothing more.
        if (_type == MissionType.ManyBallInCup && other.transform.tag == _other)
        {
            _numBallToWin--;
            if (_numBallToWin == 0)
            {
                _hoanThanhNhiemVu();
            }
            if (Func._instance.LevelSelect == 30)
            {
                Level38._count--;
            }
            // Assumes this object sits under a setID parent whose own parent holds Level40; each
            // color counts only while its Level40 tally is above zero.
            if (Func._instance.LevelSelect == 32 || Func._instance.LevelSelect == 46)
            {
                if (_lv40 == null)
                {
                    _lv40 = transform.parent.parent.GetComponent<Level40>();
                }
                if (_id == null)
                {
                    _id = transform.parent.GetComponent<setID>();
                }
                if (_id._type == setID.IdName.BlueCup && other.transform.tag == "BlueBall" && _lv40._countBlue > 0)
                {
                    _lv40._countBlueBall();
                }
                if (_id._type == setID.IdName.RedCup && other.transform.tag == "RedBall" && _lv40._countRed > 0)
                {
                    _lv40._countRedBall();
                }
                if (_id._type == setID.IdName.GreenCup && other.transform.tag == "Ball" && _lv40._countGreen > 0)
                {
                    _lv40._countGreenBall();
                }
            }
        }
        // Reports that the level cannot be won, but only while the win flag is not yet set.
        if (other.transform.tag == _other && _type == MissionType.Null && !Func._instance.IsWin)
        {
            _winHo();
        }
        if (other.transform.tag == _other && _type == MissionType.NotWin)
        {
            _chuaHoanThanh();
        }
    }
    private void OnTriggerStay2D(Collider2D other)
    {
        if (_type == MissionType.Stay && other.transform.tag == _other && !_isCheck)
        {
            _isCheck = true;
            _hoanThanhNhiemVu();
        }
        // Thoat reverts on every stay step and completes only when the object leaves.
        if (_type == MissionType.Thoat && other.transform.tag == _other)
        {
            _chuaHoanThanh();
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if ((_type == MissionType.Cham_Thoat || _type == MissionType.Stay) && other.transform.tag == _other)
        {
            _isCheck = false;
            _chuaHoanThanh();
        }
        if (_type == MissionType.Thoat && other.transform.tag == _other)
        {
            _hoanThanhNhiemVu();
        }
    }
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.transform.tag == _other && _type == MissionType.Enter)
        {
            _hoanThanhNhiemVu();
        }
        if (other.transform.tag == _other && _type == MissionType.Xoay)
        {
            _checkRotate();
        }
    }
    private void _checkRotate()
    {
        if (_rigi == null)
        {
            _rigi = GetComponent<Rigidbody2D>();
        }
        // Completes only if the body is not spinning with positive angular velocity at the moment
        // of contact.
        if (_rigi.angularVelocity > 0)
        {
            return;
        }
        _hoanThanhNhiemVu();
    }
}
