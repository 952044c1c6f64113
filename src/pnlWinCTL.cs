/*
 * Settles a won level. Start pauses time, hides the mini camera, turns off line drawing and shows
 * the elapsed time. It then sets Level n+1 to 1 in PlayerPrefs, pays 10 coins per star above the
 * saved record and keeps the best time. _setStar2 and _setStar3 add the later stars from
 * GamePlayManager._setStar. x2Coin plays an ad whose completion adds half the reward again,
 * through a queue that Update empties.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.Events;

public class pnlWinCTL : MonoBehaviour
{
    //Cai nay dung trong pnlWin OK
    public GameObject _line,
        _txtTime, _star1, _star2, _star3;

    public UILabel _coinAFterGame, x50;
    public MiniCam _min;
    public SetStar _wwin;
    private int _coin;
    public GameObject _nextButton;

    private void Awake()
    {
        // Level 43 is the last level the gameplay tables cover, so its next button is hidden.
        if (Func._instance.LevelSelect == 43)
        {
            _nextButton.SetActive(false);
        }
    }

    // Use this for initialization
    void Start()
    {
        StopAllCoroutines();
        x50.text = LanguageData.x50Coin[Func._instance.LanguageI];
        // A timeScale of 0 stops gameplay, but Update still runs, so the coin queue is still
        // drained.
        Time.timeScale = 0;
        _min._minCamHide();
        _line.GetComponent<LinePhysics>().enabled = false;
        _showTime(_txtTime.GetComponent<UILabel>());
        
        PlayerPrefs.SetInt("Level" + (Func._instance.LevelSelect + 1).ToString(), 1);
        if (GamePlayManager._setStar == 1)
        {
            _star1.SetActive(true);
        }
        else if (GamePlayManager._setStar == 2)
        {
            _star1.SetActive(true);
        }
        else if (GamePlayManager._setStar == 3)
        {
            _star1.SetActive(true);
        }
        Debug.Log(GamePlayManager._setStar + "/" + PlayerPrefs.GetInt("Level" + Func._instance.LevelSelect + "Star"));
        // Only improvement pays: with 1 star saved and 3 earned, CoinAfterGame is (3 - 1) * 10 =
        // 20 and 3 is saved. An equal or lower result pays 0 and keeps the record.
        if (GamePlayManager._setStar > PlayerPrefs.GetInt("Level" + Func._instance.LevelSelect + "Star"))
        {
            Func._instance.CoinAfterGame = (GamePlayManager._setStar - PlayerPrefs.GetInt("Level" + Func._instance.LevelSelect + "Star")) * 10;
            PlayerPrefs.SetInt("Level" + Func._instance.LevelSelect + "Star", GamePlayManager._setStar);
        }
        else
        {
            Func._instance.CoinAfterGame = 0;

        }
        _coinAFterGame.text = Func._instance.CoinAfterGame.ToString();
        Func._instance.Coin += Func._instance.CoinAfterGame;
        // These two checks replace a longer saved time or fill an empty record, where 0 means
        // none; a slower run leaves the record as it is.
        if (Func._instance._getTimeTheBest(Func._instance.LevelSelect) != 0 && Func._instance._getTimeTheBest(Func._instance.LevelSelect) > Func._instance.Time)
        {
            Func._instance._setTimeTheBest(Func._instance.Time, Func._instance.LevelSelect);

        }
        if (Func._instance._getTimeTheBest(Func._instance.LevelSelect) == 0)
        {
            Func._instance._setTimeTheBest(Func._instance.Time, Func._instance.LevelSelect);
        }
       
    }

    /// <summary>
    /// The second star shows for 2 or 3 stars and the third only for 3, each with a sound.
    /// </summary>
    public void _setStar2()
    {
        if(GamePlayManager._setStar==2||GamePlayManager._setStar==3)
        {
            _star2.SetActive(true);
            Func._instance._StarSound();
        }          
    }
    public void _setStar3()
    {
        if (GamePlayManager._setStar == 3)
        {
            _star3.SetActive(true);
            Func._instance._StarSound();
        }      
    }
    public void _soundEndStar3()
    {
        Func._instance._StarSound();
    }

    /// <summary>
    /// Static, so every instance shares one queue that carries work from the ad callback to Update.
    /// </summary>
    public static Queue<System.Action> ExecuteOnMainThread = new Queue<System.Action>();

    void _showTxt(Text txt)
    {
        txt.text = Func._instance.CountLine.ToString();
    }

    void _showTime(UILabel txt)
    {
        txt.text = Func._instance.Time.ToString("0.#");

    }
    public void x2Coin()
    {
        Func._instance._buttonSound();
        UnityEvent onCompleted = new UnityEvent();
        onCompleted.AddListener(callprocesscongtien);
        ShowAdmob.Instance.ShowAd(onCompleted);
    }   
    public void callprocesscongtien()
    {
        // The reward change is queued rather than applied here, and the lock guards the queue
        // against a caller on another thread. Halving uses integers: 20 becomes 30 and 15 becomes
        // 22, with Coin rising by the same 10 or 7.
        lock (ExecuteOnMainThread)
        ExecuteOnMainThread.Enqueue(() => {
            _coin = Func._instance.CoinAfterGame;
            Func._instance.CoinAfterGame += _coin / 2;
            _coinAFterGame.text = Func._instance.CoinAfterGame.ToString();
            Func._instance.Coin += _coin / 2;
            Func._instance._buttonSound();
            x50.transform.parent.gameObject.SetActive(false);
        });
    }

    public void _share()
    {
        Func._instance._buttonSound();
        NativeShare share = FindObjectOfType<NativeShare>();
        if (share != null)
        {
            share.ShareScreenshotWithText("Congratulations ! Brain Lines Physics the new level of success.");
        }
    }

    private void Update()
    {
        // Runs each queued action on Unity's main thread while holding the lock.
        lock (ExecuteOnMainThread)
        while (ExecuteOnMainThread.Count > 0)
        {
            ExecuteOnMainThread.Dequeue()();
        }
    }
}
