/*
 * Opens and closes the ads, hint and shop panels during play by sliding them with TweenPosition
 * and recording the open one in Func.NowPnlShow as Ads, Hint, Shop or empty. Showing the ads or
 * shop panel turns on the background and turns off LinePhysics on the line, so no drawing happens
 * underneath. It also pauses time, though the ads panel does so only while _isWatchingADs is
 * false. Each close path undoes these steps and sets Time.timeScale back from Func.CountLine. The
 * Escape key closes the panel named in NowPnlShow, or quits the application when none is open.
 */
using UnityEngine;
using UnityEngine.Events;

public class pnlCTL : MonoBehaviour
{

    /// <summary>
    /// While true, _showPnlAds skips pausing and sliding the panel but still marks it open.
    /// </summary>
    bool _isWatchingADs = false;
    public GameObject _pnlADs;
    public GameObject _pnlBG;
    public GameObject _pnlHint,_Line, _pnlStore, _LineHint, _btnX2Coin;
    // Update is called once per frame
    void Update()
    {

        //Activated when the back key is pressed
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            //PanelADs.  
            if (Func._instance.NowPnlShow == "Ads")
            {
                _pnlBG.SetActive(false);
                TweenPosition _pntAds = _pnlADs.GetComponent<TweenPosition>();
                // ResetToBeginning returns the panel to the tween's start, off screen, ready for
                // the next show.
                _pntAds.ResetToBeginning();
                Func._instance.NowPnlShow = string.Empty;
                _Line.GetComponent<LinePhysics>().enabled = true;
                if (Func._instance.CountLine == 0)
                {
                    // With no lines counted yet, time stays frozen on close; otherwise play
                    // resumes at normal speed. The same rule ends every close path in this class.
                    Time.timeScale = 0;
                }
                else
                {
                    Time.timeScale = 1;
                }
            }
            //PanelHints
            else if (Func._instance.NowPnlShow == "Hint")
            {
                _pnlBG.SetActive(false);
                TweenPosition _pntHint = _pnlHint.GetComponent<TweenPosition>();
                _pntHint.ResetToBeginning();
                TweenPosition _hintctl = _LineHint.GetComponent<TweenPosition>();
                // The hint panel also has a line hint tween, which is rewound together with it.
                _hintctl.ResetToBeginning();
                Func._instance.NowPnlShow = string.Empty;
                _Line.GetComponent<LinePhysics>().enabled = true;
                if (Func._instance.CountLine == 0)
                {
                    Time.timeScale = 0;
                }
                else
                {
                    Time.timeScale = 1;
                }
            }
            //PanelShop
            else if (Func._instance.NowPnlShow == "Shop")
            {
                _pnlBG.SetActive(false);
                TweenPosition _pntStore = _pnlStore.GetComponent<TweenPosition>();
                _pntStore.ResetToBeginning();
                Func._instance.NowPnlShow = string.Empty;
                _Line.GetComponent<LinePhysics>().enabled = true;
                if (Func._instance.CountLine == 0)
                {
                    Time.timeScale = 0;
                }
                else
                {
                    Time.timeScale = 1;
                }
            }
            //exit the game
            else
                Application.Quit();
            // The button sound plays on every Escape press, including the quit branch.
            Func._instance._buttonSound();
        }
    }
    //===================HINT==============================
    public void _showPnlAds()
    {
        //Only slide the panel in if an ad is not being watched
        if (!_isWatchingADs)
        {
            // Time freezes first. The panel is then placed at the tween's from point, 732 units
            // below centre, so it slides up to (0,0) without a jump.
            Time.timeScale = 0;
            _pnlADs.transform.localPosition = new Vector3(0, -732, 0);
            TweenPosition _pntAds = _pnlADs.GetComponent<TweenPosition>();
            _pntAds.ResetToBeginning();
            _pntAds.from = new Vector3(0, -732);
            _pntAds.to = new Vector3(0, 0);
            _pntAds.enabled = true;
        }

        Func._instance._buttonSound();
        // These run even when the slide is skipped, so Escape and the close handlers still find
        // the Ads state.
        _Line.GetComponent<LinePhysics>().enabled = false;
        Func._instance.NowPnlShow = "Ads";
        _pnlBG.SetActive(true);

    }
    public void _closePnlAds()
    {
        Func._instance._buttonSound();
        _pnlBG.SetActive(false);
        TweenPosition _pntAds = _pnlADs.GetComponent<TweenPosition>();
        _pntAds.ResetToBeginning();
        Func._instance.NowPnlShow = string.Empty;
        _Line.GetComponent<LinePhysics>().enabled = true;
        if (Func._instance.CountLine == 0)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }
    public void _yesAds()
    {
        Func._instance._buttonSound();
        UnityEvent onCompleted = new UnityEvent();
        onCompleted.AddListener(callprocesshint);
        // The hint is revealed only through the completion event passed to ShowAd; callprocesshint
        // waits on that event.
        ShowAdmob.Instance.ShowAd(onCompleted);

    }
    /// <summary>
    /// Slides the hint panel in from x 1529 to centre, rewinds the ads panel and shows the line
    /// hint. Time and LinePhysics keep the state that _showPnlAds left.
    /// </summary>
    public void callprocesshint()
    {
        TweenPosition _pnlHintCtl = _pnlHint.GetComponent<TweenPosition>();
        _pnlHintCtl.enabled = true;
        _pnlHintCtl.from = new Vector3(1529, 0);
        _pnlHintCtl.to = new Vector3(0, 0);
        Func._instance.NowPnlShow = "Hint";
        TweenPosition _adsCTL2 = _pnlADs.GetComponent<TweenPosition>();
        _adsCTL2.ResetToBeginning();
        _LineHint.SetActive(true);
        TweenPosition _hintctl = _LineHint.GetComponent<TweenPosition>();
        _hintctl.enabled = true;
    }
    public void _closeHint()
    {
        _pnlBG.SetActive(false);
        TweenPosition _pntHint = _pnlHint.GetComponent<TweenPosition>();
        _pntHint.ResetToBeginning();
        Func._instance.NowPnlShow = string.Empty;
        _Line.GetComponent<LinePhysics>().enabled = true;
        TweenPosition _hintctl = _LineHint.GetComponent<TweenPosition>();
        _hintctl.ResetToBeginning();
        if (Func._instance.CountLine == 0)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
        Func._instance._buttonSound();
    }
    /// <summary>
    /// Closes whichever panel NowPnlShow names, rewinding only that tween, then clears the state.
    /// With nothing named, it still hides the background and restores time.
    /// </summary>
    public void _closOutside()
    {

        _pnlBG.SetActive(false);
        TweenPosition _pntHint = _pnlHint.GetComponent<TweenPosition>();
        TweenPosition _pntAds = _pnlADs.GetComponent<TweenPosition>();
        TweenPosition _pntStore = _pnlStore.GetComponent<TweenPosition>();
        if (Func._instance.CountLine == 0)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
        if (Func._instance.NowPnlShow == "Ads")
        {
            _pntAds.ResetToBeginning();
        }
        else if (Func._instance.NowPnlShow == "Hint")
        {
            _pntHint.ResetToBeginning();
            TweenPosition _hintCTL = _LineHint.GetComponent<TweenPosition>();
            _hintCTL.ResetToBeginning();
        }
        else if (Func._instance.NowPnlShow == "Shop")
        {
            _pntStore.ResetToBeginning();
        }
        Func._instance.NowPnlShow = string.Empty;
        _Line.GetComponent<LinePhysics>().enabled = true;
        Func._instance._buttonSound();
    }
    //====================STORE================================
    public void _showPnlStore()
    {
        // Unlike the ads panel, the store always pauses time and slides in from 773 units below
        // centre to (0,0).
        _pnlBG.SetActive(true);
        TweenPosition _pntStore = _pnlStore.GetComponent<TweenPosition>();
        _pntStore.enabled = true;
        _pntStore.ResetToBeginning();
        _pntStore.from = new Vector3(0, -773, 0);
        _pntStore.to = new Vector3(0, 0, 0);
        Func._instance.NowPnlShow = "Shop";
        _Line.GetComponent<LinePhysics>().enabled = false;
        Time.timeScale = 0;
        Func._instance._buttonSound();
    }
    public void _closePnlStore()
    {
        _pnlBG.SetActive(false);
        TweenPosition _pntStore = _pnlStore.GetComponent<TweenPosition>();
        _pntStore.ResetToBeginning();
        Func._instance.NowPnlShow = string.Empty;
        _Line.GetComponent<LinePhysics>().enabled = true;
        if (Func._instance.CountLine == 0)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
        Func._instance._buttonSound();
    }
}
