/*
 * Drives the main menu. On start it restores normal time and shows the coin count and the
 * localized tap-to-start text. It also handles the shop panel, the back key, a rewarded ad for
 * coins and two store links. Func._instance.NowPnlShow records whether the shop is open, and the
 * Escape handler reads it to choose between closing the shop and quitting. Ad reward work is put
 * on the static ExecuteOnMainThread queue and run from Update, so the coin and label changes
 * happen on Unity's main thread.
 */
using Firebase.Analytics;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainMenuCTL : MonoBehaviour
{

    public GameObject _pnlShop;
    public GameObject _BGnone;
    public GameObject _animCoin;
    public UILabel _txtCoin1;
    public UILabel _txtCoin2;
    /// <summary>
    /// Static queue of actions drained in Update. Both the producer and the drain lock the queue
    /// object itself, so an enqueue from another thread cannot interleave with the loop.
    /// </summary>
    public static Queue<System.Action> ExecuteOnMainThread = new Queue<System.Action>();
    public UILabel _tapToStart;
    // Start is called before the first frame update
    void Start()
    {
        FirebaseAnalytics.SetCurrentScreen("MainMenu", "UnityPlayerActivity");
        Func._instance._giamAm(1);
        // Restores normal time, since a level scene can leave it at 0.
        Time.timeScale = 1;
        _txtCoin1.text = Func._instance.Coin.ToString();
        _tapToStart.text = LanguageData.Tap_To_Start[Func._instance.LanguageI];
    }


    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The back key closes the shop when it is open and quits the application otherwise.
            if (Func._instance.NowPnlShow == "Shop")
            {
                _BGnone.SetActive(false);
                TweenPosition _tween = _pnlShop.GetComponent<TweenPosition>();
                _tween.ResetToBeginning();
                Func._instance.NowPnlShow = string.Empty;
            }
            else
            {
                Application.Quit();
            }

            Func._instance._buttonSound();
        }
        // Runs every queued action in order, emptying the queue on each frame that has work.
        lock (ExecuteOnMainThread)
        while (ExecuteOnMainThread.Count > 0)
        {
            ExecuteOnMainThread.Dequeue().Invoke();
        }
    }

    public void _quit()
    {
        Application.Quit();
    }

    public void _showShop()
    {
        _BGnone.SetActive(true);
        TweenPosition _tween = _pnlShop.GetComponent<TweenPosition>();
        _tween.enabled = true;
        // Slides the shop in from 773 units below to its rest position.
        _tween.from = new Vector3(0, -773);
        _tween.to = new Vector3(0, 0);
        Func._instance.NowPnlShow = "Shop";
        Func._instance._buttonSound();
    }

    public void _closeShop()
    {
        _BGnone.SetActive(false);
        TweenPosition _tween = _pnlShop.GetComponent<TweenPosition>();
        // Rewinding the tween puts the panel back at its starting position below the screen.
        _tween.ResetToBeginning();
        Func._instance.NowPnlShow = string.Empty;
        Func._instance._buttonSound();
    }

    public void _congTien()
    {

        Func._instance._buttonSound();
        UnityEngine.Events.UnityEvent eventHandle = new UnityEngine.Events.UnityEvent();
        eventHandle.AddListener(callprocesscongtien);
        // callprocesscongtien is the listener passed to the ad, so the reward is granted only
        // through that callback.
        ShowAdmob.Instance.ShowAd(eventHandle);
    }
    public void callprocesscongtien()
    {
        // The reward is queued instead of touching the UI directly. When Update next runs, it adds
        // 30 coins, refreshes both coin labels and restarts the floating "30" animation.
        lock (ExecuteOnMainThread)
        ExecuteOnMainThread.Enqueue(() =>
        {
            Func._instance.Coin += 30;
            _txtCoin1.text = Func._instance.Coin.ToString();
            _txtCoin2.text = Func._instance.Coin.ToString();
            _animCoin.SetActive(true);
            _animCoin.GetComponent<UILabel>().text = "30";
            _animCoin.GetComponent<TweenPosition>().ResetToBeginning();
            _animCoin.GetComponent<TweenPosition>().enabled = true;
        });
    }
    public void _finishAnim()
    {
        _animCoin.SetActive(false);
    }
    /// <summary>
    /// Opens a store page in the browser and plays the button sound.
    /// </summary>
    public  void button1() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.fenvazo.brainlinesphysics");
        Func._instance._buttonSound();
    }
    public void button2() {

        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
        Func._instance._buttonSound();
    }
}
