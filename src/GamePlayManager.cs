/*
 * Runs a level's timers and labels. Start resets the per-level state held in Func, fills the
 * localized hint, quest and yes/no labels, and loads the level's countdown from a per-level table.
 * FixedUpdate then counts the remaining time down while Func.IsCheck is set, and counts Func.Time
 * up, until Func.IsWin; after a win neither clock moves. _setStarWin turns the remaining time,
 * measured against the starting time, into a 1 to 3 star rating. The rating is kept in the static
 * _setStar, so it outlives this object and can be read after the level ends.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GamePlayManager : MonoBehaviour {

    public GameObject _txtQuest;
    public GameObject _showTime;
    public GameObject _txtLevel;
    public GameObject _txtTimeBest;
    public UILabel hint, Yes, No;
    /// <summary>
    /// Seconds left on the countdown. It keeps falling below zero, and a negative value at a win
    /// earns one star.
    /// </summary>
    private float time;
    /// <summary>
    /// Static, so the value carries over from the previous level; Start sets it back to 0 for that
    /// reason.
    /// </summary>
    public static int _setStar = 0;
    /// <summary>
    /// Full countdown captured at Start and kept fixed while time falls, as the base for the star
    /// thresholds.
    /// </summary>
    private float _timeDF;
    // Use this for initialization
    void Start() {
        Func._instance._giamAm(0.75f);
        // Clearing IsCheck holds the countdown, because FixedUpdate only subtracts time while
        // IsCheck is true.
        Func._instance.IsCheck = false;

        _text();
        UILabel quest = _txtQuest.GetComponent<UILabel>();
        _txtLevel.GetComponent<UILabel>().text = Func._instance.LevelSelect.ToString();
        // Per-level state lives in the shared Func instance and would otherwise keep the previous
        // level's star count, line count and elapsed time.
        _setStar = 0;
        Func._instance.CountLine = 0;
        Func._instance.Time = 0;
        _showQuest(quest);

        UILabel txttime = _showTime.GetComponent<UILabel>();
        // _setTime must run before time is copied into _timeDF, or the star thresholds would be
        // built on 0.
        _setTime();
        _timeDF = time;
        txttime.text = time.ToString();

        //Show time the  best
        if (Func._instance._getTimeTheBest(Func._instance.LevelSelect) == 0) {
            _txtTimeBest.GetComponent<UILabel>().text = "0";
        } else
            _txtTimeBest.GetComponent<UILabel>().text = Func._instance._getTimeTheBest(Func._instance.LevelSelect).ToString("0.#");

    }

    /// <summary>
    /// Every label reads the same LanguageI index, so all the language arrays need their languages
    /// in the same order.
    /// </summary>
    void _text() {
        hint.text = LanguageData.Hintlbl[Func._instance.LanguageI];
        Yes.text = LanguageData.Yes[Func._instance.LanguageI];
        No.text = LanguageData.No[Func._instance.LanguageI];
    }

    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime returns the fixed step, and Unity skips FixedUpdate while
    /// Time.timeScale is 0, so both clocks stop whenever time is paused.
    /// </summary>
    void FixedUpdate() {

        //Count time down
        if (!Func._instance.IsWin && Func._instance.IsCheck) {
            time -= Time.deltaTime;
        }

        // The label stops updating once the countdown goes below zero, leaving the last
        // non-negative reading on screen; it also stops at a win.
        if (time >= 0 && !Func._instance.IsWin) {
            _showTime.GetComponent<UILabel>().text = time.ToString("0.#");
        }

        //Count time up until win
        if (!Func._instance.IsWin) {
            // Elapsed time runs regardless of IsCheck, so it includes any time before the
            // countdown starts. This is the value the win panel stores as the best time.
            Func._instance.Time += Time.deltaTime;
        }
    }
    /// <summary>
    /// Shows the quest text for levels 1 to 43 from the matching Mission array; any other level
    /// leaves the label as it was.
    /// </summary>
    void _showQuest(UILabel txt) {
        if (Func._instance.LevelSelect == 1) {
            txt.text = LanguageData.Mission1[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 2) {
            txt.text = LanguageData.Mission2[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 3) {
            txt.text = LanguageData.Mission3[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 4) {
            txt.text = LanguageData.Mission4[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 5) {
            txt.text = LanguageData.Mission5[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 6) {
            txt.text = LanguageData.Mission6[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 7) {
            txt.text = LanguageData.Mission7[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 8) {
            txt.text = LanguageData.Mission8[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 9) {
            txt.text = LanguageData.Mission9[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 10) {
            txt.text = LanguageData.Mission10[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 11) {
            txt.text = LanguageData.Mission11[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 12) {
            txt.text = LanguageData.Mission12[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 13) {
            txt.text = LanguageData.Mission13[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 14) {
            txt.text = LanguageData.Mission14[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 15) {
            txt.text = LanguageData.Mission15[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 16) {
            txt.text = LanguageData.Mission16[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 17) {
            txt.text = LanguageData.Mission17[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 18) {
            txt.text = LanguageData.Mission18[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 19) {
            txt.text = LanguageData.Mission19[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 20) {
            txt.text = LanguageData.Mission20[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 21) {
            txt.text = LanguageData.Mission21[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 22) {
            txt.text = LanguageData.Mission22[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 23) {
            txt.text = LanguageData.Mission23[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 24) {
            txt.text = LanguageData.Mission24[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 25) {
            txt.text = LanguageData.Mission25[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 26) {
            txt.text = LanguageData.Mission26[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 27) {
            txt.text = LanguageData.Mission27[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 28) {
            txt.text = LanguageData.Mission28[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 29) {
            txt.text = LanguageData.Mission29[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 30) {
            txt.text = LanguageData.Mission30[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 31) {
            txt.text = LanguageData.Mission31[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 32) {
            txt.text = LanguageData.Mission32[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 33) {
            txt.text = LanguageData.Mission33[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 34) {
            txt.text = LanguageData.Mission34[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 35) {
            txt.text = LanguageData.Mission35[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 36) {
            txt.text = LanguageData.Mission36[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 37) {
            txt.text = LanguageData.Mission37[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 38) {
            txt.text = LanguageData.Mission38[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 39) {
            txt.text = LanguageData.Mission39[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 40) {
            txt.text = LanguageData.Mission40[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 41) {
            txt.text = LanguageData.Mission41[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 42) {
            txt.text = LanguageData.Mission42[Func._instance.LanguageI];
        } else if (Func._instance.LevelSelect == 43) {
            txt.text = LanguageData.Mission43[Func._instance.LanguageI];
        }

    }
    //Setting the maximum cooldown time for levels
    void _setTime() {
        // Levels 3 to 7 and 24 to 26 share one value through range checks; for example, level 5
        // fails the tests for 1 and 2 and gets 8 seconds. A level outside 1 to 43 leaves time
        // unchanged, which is 0 on a fresh object.
        if (Func._instance.LevelSelect == 1) {
            time = 20;
        } else if (Func._instance.LevelSelect == 2) {
            time = 15;
        } else if (Func._instance.LevelSelect >= 3 && Func._instance.LevelSelect <= 7) {
            time = 8;
        } else if (Func._instance.LevelSelect == 8) {
            time = 15;
        } else if (Func._instance.LevelSelect == 9) {
            time = 8;
        } else if (Func._instance.LevelSelect == 10) {
            time = 20;
        } else if (Func._instance.LevelSelect == 11) {
            time = 18;
        } else if (Func._instance.LevelSelect == 12) {
            time = 5;
        } else if (Func._instance.LevelSelect == 13) {
            time = 10;
        } else if (Func._instance.LevelSelect == 14) {
            time = 6;
        } else if (Func._instance.LevelSelect == 15) {
            time = 15;
        } else if (Func._instance.LevelSelect == 16) {
            time = 20;
        } else if (Func._instance.LevelSelect == 16) {
            time = 8;
        } else if (Func._instance.LevelSelect == 17) {
            time = 6;
        } else if (Func._instance.LevelSelect == 18) {
            time = 12;
        } else if (Func._instance.LevelSelect == 19) {
            time = 20;
        } else if (Func._instance.LevelSelect == 20) {
            time = 10;
        } else if (Func._instance.LevelSelect == 21) {
            time = 15;
        } else if (Func._instance.LevelSelect == 22) {
            time = 8;
        } else if (Func._instance.LevelSelect == 23) {
            time = 30;
        } else if (Func._instance.LevelSelect >= 24 && Func._instance.LevelSelect <= 26) {
            time = 15;
        } else if (Func._instance.LevelSelect == 27) {
            time = 10;
        } else if (Func._instance.LevelSelect == 28) {
            time = 15;
        } else if (Func._instance.LevelSelect == 29) {
            time = 30;
        } else if (Func._instance.LevelSelect == 30) {
            time = 15;
        } else if (Func._instance.LevelSelect == 31) {
            time = 15;
        } else if (Func._instance.LevelSelect == 32) {
            time = 70;
        } else if (Func._instance.LevelSelect == 33) {
            time = 10;
        } else if (Func._instance.LevelSelect == 34) {
            time = 8;
        } else if (Func._instance.LevelSelect == 35) {
            time = 15;
        } else if (Func._instance.LevelSelect == 36) {
            time = 15;
        } else if (Func._instance.LevelSelect == 37) {
            time = 40;
        } else if (Func._instance.LevelSelect == 38) {
            time = 10;
        } else if (Func._instance.LevelSelect == 39) {
            time = 10;
        } else if (Func._instance.LevelSelect == 40) {
            time = 15;
        } else if (Func._instance.LevelSelect == 41) {
            time = 5;
        } else if (Func._instance.LevelSelect == 42) {
            time = 12;
        } else if (Func._instance.LevelSelect == 43) {
            time = 22;
        }
    }
    /// <summary>
    /// Rates a win against a third of the starting time. With level 1's 20 seconds the cut is about
    /// 6.67: 10 seconds left gives 3 stars, 5 left gives 2, and a run past zero gives 1. Without
    /// IsWin nothing changes.
    /// </summary>
    public void _setStarWin() {
        if (time > _timeDF / 3 && Func._instance.IsWin) {
            _setStar = 3;
        } else if (time <= _timeDF / 3 && time >= 0 && Func._instance.IsWin) {
            _setStar = 2;
        } else if (time < 0 && Func._instance.IsWin) {
            _setStar = 1;
        }
    }
}
