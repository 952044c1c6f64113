/*
 * Configures MissonCon components at start from a fixed per-level table: each direct child with a
 * setID is matched by its category and the selected level, and the mission type, target tag and
 * count are written into the MissonCon on that child or on its first child. Children or levels
 * with no entry keep the MissonCon settings they already have. The writes take effect because
 * MissonCon reads _type, _other and _numBallToWin at each physics callback rather than caching
 * them.
 */
using UnityEngine;

public class SetMission : MonoBehaviour
{
    private void Awake()
    {
    }
    /// <summary>
    /// Runs in Start, so the shared Func instance and its LevelSelect must be ready by then; only
    /// direct children are examined, not deeper descendants.
    /// </summary>
    private void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            setID id = transform.GetChild(i).GetComponent<setID>();
            if (id != null)
            {
                // For cup categories the mission lives on the child's first child, so each cup
                // needs at least one child carrying MissonCon.
                if (id._type == setID.IdName.GreenCup)
                {
                    GameObject obj = transform.GetChild(i).gameObject;
                    GameObject button = obj.transform.GetChild(0).gameObject;
                    if (Func._instance.LevelSelect == 2)
                    {
                        // The count matters only for ManyBallInCup; here three matching entries
                        // are needed before completion, while other types get 0 and ignore it.
                        _setMission(button, MissonCon.MissionType.ManyBallInCup, "Ball", 3);
                    }
                    if (Func._instance.LevelSelect == 5)
                    {
                        _setMission(button, MissonCon.MissionType.Cham, "Ball", 0);
                    }
                    if (Func._instance.LevelSelect == 8)
                    {
                        _setMission(button, MissonCon.MissionType.Cham, "Ball", 0);
                    }
                    if (Func._instance.LevelSelect == 9)
                    {
                        // Level 9 completes on a touch from an object tagged Line rather than a
                        // ball.
                        _setMission(button, MissonCon.MissionType.Cham, "Line", 0);
                    }
                    if (Func._instance.LevelSelect == 17)
                    {
                        _setMission(button, MissonCon.MissionType.Cham, "Ball", 0);
                    }
                    if (Func._instance.LevelSelect == 18)
                    {
                        _setMission(button, MissonCon.MissionType.Cham, "Ball+", 0);
                    }
                    if (Func._instance.LevelSelect == 29)
                    {
                        _setMission(button, MissonCon.MissionType.Cham, "Ball", 0);
                    }
                    if (Func._instance.LevelSelect == 32)
                    {
                        // Levels 32 and 46 give green, red and blue cups the same count, 10 or 5,
                        // and in those levels MissonCon also forwards each matching ball to
                        // Level40.
                        _setMission(button, MissonCon.MissionType.ManyBallInCup, "Ball", 10);
                    }
                    if (Func._instance.LevelSelect == 33)
                    {
                        _setMission(button, MissonCon.MissionType.Cham, "Ball", 0);
                    }
                    if (Func._instance.LevelSelect == 38)
                    {
                        _setMission(button, MissonCon.MissionType.Cham, "Ball", 0);
                    }
                    if (Func._instance.LevelSelect == 46)
                    {
                        _setMission(button, MissonCon.MissionType.ManyBallInCup, "Ball", 5);
                    }
                }
                // Red cups only receive missions in levels 8, 29, 32 and 46.
                if (id._type == setID.IdName.RedCup)
                {
                    GameObject obj = transform.GetChild(i).gameObject;
                    GameObject button = obj.transform.GetChild(0).gameObject;
                    if (Func._instance.LevelSelect == 8)
                    {
                        _setMission(button, MissonCon.MissionType.Cham, "RedBall", 0);
                    }
                    if (Func._instance.LevelSelect == 29)
                    {
                        _setMission(button, MissonCon.MissionType.Cham, "RedBall", 0);
                    }
                    if (Func._instance.LevelSelect == 32)
                    {
                        _setMission(button, MissonCon.MissionType.ManyBallInCup, "RedBall", 10);
                    }
                    if (Func._instance.LevelSelect == 46)
                    {
                        _setMission(button, MissonCon.MissionType.ManyBallInCup, "RedBall", 5);
                    }
                }
                if (id._type == setID.IdName.BlueCup)
                {
                    GameObject obj = transform.GetChild(i).gameObject;
                    GameObject button = obj.transform.GetChild(0).gameObject;
                    // Blue cups are configured for levels 20, 29, 31, 32 and 46.
                    if (Func._instance.LevelSelect == 20)
                    {
                        _setMission(button, MissonCon.MissionType.Cham, "BlueBall", 0);
                    }
                    if (Func._instance.LevelSelect == 29)
                    {
                        _setMission(button, MissonCon.MissionType.Cham, "BlueBall", 0);
                    }
                    if (Func._instance.LevelSelect == 31)
                    {
                        // Cham_Thoat makes the blue cup complete on entry and revert when the ball
                        // leaves.
                        _setMission(button, MissonCon.MissionType.Cham_Thoat, "BlueBall", 0);
                    }
                    if (Func._instance.LevelSelect == 32)
                    {
                        _setMission(button, MissonCon.MissionType.ManyBallInCup, "BlueBall", 10);
                    }
                    if (Func._instance.LevelSelect == 46)
                    {
                        _setMission(button, MissonCon.MissionType.ManyBallInCup, "BlueBall", 5);
                    }
                }

                // Ball, hvRed and Wood configure the MissonCon on the child itself, not on a first
                // child.
                if (id._type == setID.IdName.Ball)
                {
                    GameObject obj = transform.GetChild(i).gameObject;
                    if (Func._instance.LevelSelect == 30)
                    {
                        // In level 30 the ball completes after ten Coin entries; MissonCon also
                        // decrements Level38._count on each of them.
                        _setMission(obj, MissonCon.MissionType.ManyBallInCup, "Coin", 10);
                    }
                }

                if (id._type == setID.IdName.hvRed)
                {
                    GameObject obj = transform.GetChild(i).gameObject;
                    if (Func._instance.LevelSelect == 36)
                    {
                        // Level 36 completes when a BlueBall touches the hvRed child.
                        _setMission(obj, MissonCon.MissionType.Cham, "BlueBall", 0);
                    }
                }

                if (id._type == setID.IdName.Wood)
                {
                    GameObject obj = transform.GetChild(i).gameObject;
                    if (Func._instance.LevelSelect == 41)
                    {
                        // Thoat makes the wood revert while touching Water and complete when it
                        // leaves.
                        _setMission(obj, MissonCon.MissionType.Thoat, "Water", 0);
                    }
                }

                if (id._type == setID.IdName.ChongChong)
                {
                    GameObject obj = transform.GetChild(i).gameObject;
                    GameObject button = obj.transform.GetChild(0).gameObject;
                    // In level 43 the first child of a ChongChong completes on a Ball touch.
                    if (Func._instance.LevelSelect == 43)
                    {
                        _setMission(button, MissonCon.MissionType.Cham, "Ball", 0);
                    }
                }

                if (id._type == setID.IdName.BallCong)
                {
                    GameObject obj = transform.GetChild(i).gameObject;
                    GameObject button = obj.transform.GetChild(0).gameObject;
                    // Level 24 gives both BallCong and BallTru children the same Drawn touch
                    // mission, so each reports on its own.
                    if (Func._instance.LevelSelect == 28)
                    {
                        _setMission(button, MissonCon.MissionType.Cham, "Drawn", 0);
                    }
                    if (Func._instance.LevelSelect == 22)
                    {
                        _setMission(button, MissonCon.MissionType.Cham, "Drawn", 0);
                    }
                    if (Func._instance.LevelSelect == 24)
                    {
                        _setMission(button, MissonCon.MissionType.Cham, "Drawn", 0);
                    }
                }

                if (id._type == setID.IdName.BallTru)
                {
                    GameObject obj = transform.GetChild(i).gameObject;
                    GameObject button = obj.transform.GetChild(0).gameObject;
                    if (Func._instance.LevelSelect == 24)
                    {
                        _setMission(button, MissonCon.MissionType.Cham, "Drawn", 0);
                    }
                }

                if (id._type == setID.IdName.DuQuay)
                {
                    GameObject obj = transform.GetChild(i).gameObject;
                    GameObject button = obj.transform.GetChild(0).gameObject;
                    if (Func._instance.LevelSelect == 12)
                    {
                        // Stay completes once while a Ball remains in contact and reverts when it
                        // leaves.
                        _setMission(button, MissonCon.MissionType.Stay, "Ball", 0);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Overwrites all three mission fields together; obj must hold a MissonCon, otherwise the first
    /// assignment throws a NullReferenceException.
    /// </summary>
    private void _setMission(GameObject obj, MissonCon.MissionType type, string name, int count)
    {
        MissonCon mission = obj.GetComponent<MissonCon>();
        mission._type = type;
        mission._other = name;
        mission._numBallToWin = count;
    }
}
