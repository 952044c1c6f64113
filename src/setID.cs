/*
 * Labels an object with an IdName category that SetMission and MissonCon read to pick mission
 * behavior.
 */
using UnityEngine;

public class setID : MonoBehaviour
{
    public enum IdName
    {
        GreenCup,
        RedCup,
        BlueCup,
        Ball,
        CheckWin,
        hvRed,
        Wood,
        ChongChong,
        BallCong,
        DuQuay,
        BallTru
    }
    public IdName _type;
}
