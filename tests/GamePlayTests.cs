/*
 * Drives levels through the host's text commands (play, draw, wait, contact, click, key) and
 * checks the scene, the UI labels, the Func singleton's state and PlayerPrefs. Each test gets
 * GameTest's fresh host with empty PlayerPrefs. Most tests start through Play or WinLevel5, which
 * load a level and draw one line so that the world and the countdown run. Missions are completed
 * by contact commands named by object rather than by real physics. The win panel is reached by
 * waiting out the star animation that follows the win.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>A level from its start to the win panel, and the in-game panels.</summary>
public class GamePlayTests : GameTest
{
    /// <summary>
    /// Looked up on every read, so after a new "play" it refers to the SetStar in the current
    /// scene; it is null if none exists.
    /// </summary>
    static SetStar Star => Find<SetStar>();
    /// <summary>
    /// Reached through the _pnlWin object that Star holds, so it throws if no SetStar is found.
    /// </summary>
    static pnlWinCTL Win => Star._pnlWin.GetComponent<pnlWinCTL>();

    [Fact]
    public void LevelStarts()
    {
        // "play" alone draws no line, so the time scale stays 0, as the last assert of the first
        // half checks.
        Run("play 5");
        Transform level = Obj("PlayFrame").transform.GetChild(0);
        Assert.Equal("Level(Clone)", level.name);
        Assert.Equal("Make the ball get into the cup", Label("Quest"));
        Assert.Equal("5", Label("LevelNumber"));
        // Level 5 counts down from 8; with nothing saved the best time reads 0.
        Assert.Equal("8", Label("Time"));
        Assert.Equal("0", Label("TimeBest"));
        Assert.Same(level, Obj("Ball(Clone)").transform.parent);
        MissonCon cup = Get<MissonCon>("GreenCupButton");
        Assert.Equal(MissonCon.MissionType.Cham, cup._type);
        Assert.Equal("Ball", cup._other);
        Assert.Equal(MissonCon.MissionType.Null, Get<MissonCon>("RedCupButton")._type);
        Assert.Equal("Hint(Clone)", Obj("HintHolder").transform.GetChild(0).name);
        Assert.Equal(0, Time.timeScale);

        // Saves 4.5 as the best for level 5, and the replay shows it as "4.5".
        Func._instance._setTimeTheBest(4.5f, 5);
        Run("play 5");
        Assert.Equal("4.5", Label("TimeBest"));
    }

    /// <summary>
    /// Sets all three mouse flags and the position for exactly one frame, so a caller can script a
    /// press, a drag and a release as separate frames.
    /// </summary>
    static void Mouse(bool down, bool held, bool up, float x, float y)
    {
        Input.mouseDown = down;
        Input.mouseHeld = held;
        Input.mouseUp = up;
        Input.mousePosition = new Vector3(x, y);
        Engine.Frame();
    }

    [Fact]
    public void DrawingLines()
    {
        Run("play 5");
        // Pressing starts a stroke: the minicamera appears and the mission frame is hidden while
        // drawing.
        Mouse(true, true, false, 600, 400);
        Assert.NotNull(Obj("MiniCamera"));
        Assert.Null(Obj("MissionFrame"));
        Mouse(false, true, false, 700, 450);
        // In these asserts one pixel maps to one world unit with an offset of (-640, -360):
        // 700,450 gives (60, 90), which is also where the minicamera follows the pen.
        Assert.Equal(new Vector3(60, 90, -200), Obj("MiniCamera").transform.localPosition);
        // Releasing ends the stroke. The line keeps only its two points, (600,400)→(-40,40) and
        // (700,450)→(60,90), and gets a collider and a rigidbody. The first line also starts time.
        Mouse(false, false, true, 700, 450);
        Assert.Null(Obj("MiniCamera"));
        Assert.NotNull(Obj("MissionFrame"));

        GameObject line = GameObject.FindGameObjectWithTag("Line");
        Assert.Equal(new[] { new Vector2(-40, 40), new Vector2(60, 90) }, line.GetComponent<EdgeCollider2D>().points);
        Assert.Equal(2, line.GetComponent<LineRenderer>().positionCount);
        Assert.NotNull(line.GetComponent<Rigidbody2D>());
        Assert.Equal(1, Func._instance.CountLine);
        Assert.True(Func._instance.IsCheck);
        Assert.Equal(1, Time.timeScale);
        // The draw command builds a further line the same way, and CountLine counts each one.
        Run("draw 100,100 200,200");
        Assert.Equal(2, Func._instance.CountLine);
    }

    [Fact]
    public void ASingleClickOrAnOpenPanelDrawsNothing()
    {
        // A draw with a single point is only a click: no line is made, nothing is counted, and
        // time stays paused.
        Run("play 5", "draw 600,400");
        Assert.Null(GameObject.FindGameObjectWithTag("Line"));
        Assert.Equal(0, Func._instance.CountLine);
        Assert.False(Func._instance.IsCheck);
        Assert.Equal(0, Time.timeScale);

        // Input is ignored while the ads panel is open; after it closes, the same stroke makes a
        // line.
        Run("click Panels _showPnlAds", "draw 600,400 700,400");
        Assert.Null(GameObject.FindGameObjectWithTag("Line"));
        Run("click Panels _closePnlAds", "draw 600,400 700,400");
        Assert.NotNull(GameObject.FindGameObjectWithTag("Line"));
    }

    [Fact]
    public void Clocks()
    {
        // One second after the line, the label drops from 8 to 7 and Func.Time reads about 1; the
        // range allows for frame steps.
        Play(5);
        Run("wait 1");
        Assert.Equal("7", Label("Time"));
        Assert.InRange(Func._instance.Time, 0.95f, 1.1f);
        // Winning freezes both clocks: another second changes neither the label nor Func.Time.
        Run("contact TriggerEnter GreenCupButton Ball(Clone)");
        string shown = Label("Time");
        float played = Func._instance.Time;
        Run("wait 1");
        Assert.Equal(shown, Label("Time"));
        Assert.Equal(played, Func._instance.Time);
    }

    /// <summary>
    /// Level 5 runs for 8 s. Winning at once gives 3 stars, after 6 s gives 2, and after 9 s, past
    /// the countdown, still gives 1.
    /// </summary>
    [Theory]
    [InlineData(0, 3)]
    [InlineData(6, 2)]
    [InlineData(9, 1)]
    public void StarsByTimeLeft(float wait, int stars)
    {
        WinLevel5(wait);
        Assert.Equal(stars, GamePlayManager._setStar);
        // The extra two seconds let the win panel turn its stars on: the second star shows for 2
        // or more stars, the third only for 3.
        Run("wait 2");
        Assert.Equal(stars >= 2, Win._star2.activeSelf);
        Assert.Equal(stars == 3, Win._star3.activeSelf);
    }

    [Fact]
    public void MissionsAndWin()
    {
        // The screenshot is deleted first, so the later read proves that this win wrote it.
        string png = "/sdcard/brainlines/Level5.png";
        File.Delete(png);
        Play(5);
        // After the win the stars show in turn, one about every second: _3 at once, _2 after 1.05
        // s, _1 after 2 s and the panel after 3 s. At that point _3 and _2 are hidden again, the
        // game frame is off, and level 6 is unlocked.
        Run("contact TriggerEnter GreenCupButton Ball(Clone)");
        Assert.True(Func._instance.IsWin);
        Assert.True(Star._3.activeSelf);
        Assert.False(Star._2.activeSelf);
        Run("wait 1.05");
        Assert.True(Star._2.activeSelf);
        Run("wait 1");
        Assert.True(Star._1.activeSelf);
        Assert.False(Star._pnlWin.activeSelf);
        Run("wait 1");
        Assert.True(Star._pnlWin.activeSelf);
        Assert.False(Star._3.activeSelf || Star._2.activeSelf);
        Assert.False(Star._khungGamePlay.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Level6"));
        // Compares only the first four bytes of the written file with the expected header.
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(png)[..4]);
        Assert.NotNull(Star._img.sprite2D);
        Assert.NotNull(Func._instance._tex[5]);
    }

    [Fact]
    public void AReopenedMissionCancelsTheWin()
    {
        // On level 31 the blue cup completes when BlueBall enters. Ball(Clone) leaving does not
        // undo that, but BlueBall leaving reopens the mission, cancels the win and hides the star,
        // and no panel follows.
        Play(31);
        Run("contact TriggerEnter BlueCupButton BlueBall", "contact TriggerExit BlueCupButton Ball(Clone)");
        Assert.True(Star._3.activeSelf);
        Run("contact TriggerExit BlueCupButton BlueBall");
        Assert.False(Func._instance.IsWin);
        Assert.False(Star._3.activeSelf);
        Run("wait 4");
        Assert.False(Star._pnlWin.activeSelf);
    }

    [Fact]
    public void ManyBallInCupCountsDown()
    {
        // Level 2's cup needs three ball entries: after two the level is not won, and the third
        // wins it.
        Play(2);
        Run("contact TriggerEnter GreenCupButton Ball(Clone)", "contact TriggerEnter GreenCupButton Ball(Clone)");
        Assert.False(Func._instance.IsWin);
        Run("contact TriggerEnter GreenCupButton Ball(Clone)");
        Assert.True(Func._instance.IsWin);
    }

    /// <summary>
    /// Level 41 is won when Water leaves Wood and reopened when it stays. Level 12 is won on a stay
    /// and reopened on an exit.
    /// </summary>
    [Theory]
    [InlineData(41, "TriggerExit Wood Water", "TriggerStay Wood Water")]
    [InlineData(12, "TriggerStay SwingButton Ball(Clone)", "TriggerExit SwingButton Ball(Clone)")]
    public void ThoatAndStayCompleteAndReopen(int level, string complete, string reopen)
    {
        Play(level);
        Run("contact " + complete);
        Assert.True(Func._instance.IsWin);
        Run("contact " + reopen);
        Assert.False(Func._instance.IsWin);
    }

    [Fact]
    public void EnterCompletesOnCollisionOnly()
    {
        Play(43);
        // The type is overwritten after the level loads. With Enter, a trigger contact does
        // nothing and only a collision completes the mission.
        Get<MissonCon>("PinwheelButton")._type = MissonCon.MissionType.Enter;
        Run("contact TriggerEnter PinwheelButton Ball(Clone)");
        Assert.False(Func._instance.IsWin);
        Run("contact CollisionEnter PinwheelButton Ball(Clone)");
        Assert.True(Func._instance.IsWin);
    }

    [Fact]
    public void XoayCompletesOnlyWhenNotSpinning()
    {
        Play(43);
        Get<MissonCon>("PinwheelButton")._type = MissonCon.MissionType.Xoay;
        // With Xoay, a collision while the pinwheel turns at 90 does not count; the same collision
        // at 0 angular velocity completes the mission.
        Get<Rigidbody2D>("PinwheelButton").angularVelocity = 90;
        Run("contact CollisionEnter PinwheelButton Ball(Clone)");
        Assert.False(Func._instance.IsWin);
        Get<Rigidbody2D>("PinwheelButton").angularVelocity = 0;
        Run("contact CollisionEnter PinwheelButton Ball(Clone)");
        Assert.True(Func._instance.IsWin);
    }

    [Fact]
    public void NullTouchedBeforeTheWinBlocksIt()
    {
        Play(5);
        // The red cup keeps its Null type but now reacts to RedBall. Touching it before the green
        // cup is completed keeps the level from being won.
        Get<MissonCon>("RedCupButton")._other = "RedBall";
        Run("contact TriggerEnter RedCupButton RedBall", "contact TriggerEnter GreenCupButton Ball(Clone)");
        Assert.False(Func._instance.IsWin);
    }

    [Fact]
    public void NotWinTouchedWithdrawsTheWin()
    {
        Play(5);
        MissonCon red = Get<MissonCon>("RedCupButton");
        // A NotWin mission touched after the win withdraws it and hides the first star.
        red._type = MissonCon.MissionType.NotWin;
        red._other = "RedBall";
        Run("contact TriggerEnter GreenCupButton Ball(Clone)");
        Assert.True(Func._instance.IsWin);
        Run("contact TriggerEnter RedCupButton RedBall");
        Assert.False(Func._instance.IsWin);
        Assert.False(Star._3.activeSelf);
    }

    [Fact]
    public void WinPanel()
    {
        // Coins start at 100. A first 3-star win pays 30, shown in the WinCoin label, for 130 in
        // all. It saves 3 stars and stores this run's time as the best, and the panel pauses time.
        Func._instance.Coin = 100;
        WinLevel5();
        Run("wait 2");
        Assert.True(Win._star1.activeSelf && Win._star2.activeSelf && Win._star3.activeSelf);
        // The shown time uses "0.#", so it has one decimal at most.
        Assert.Equal(Func._instance.Time.ToString("0.#"), Label("WinTime"));
        Assert.Equal("30", Label("WinCoin"));
        Assert.Equal(130, Func._instance.Coin);
        Assert.Equal(3, PlayerPrefs.GetInt("Level5Star"));
        Assert.Equal(Func._instance.Time, Func._instance._getTimeTheBest(5));
        Assert.NotNull(Obj("BtnNext"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void NextIsHiddenOnTheLastLevel()
    {
        // On level 43 the win panel still opens, but with the next button inactive.
        Play(43);
        Run("contact TriggerEnter PinwheelButton Ball(Clone)", "wait 3.5");
        Assert.True(Star._pnlWin.activeSelf);
        Assert.False(Win._nextButton.activeSelf);
    }

    /// <summary>
    /// Coins here start at 0 and a 1 s wait still earns 3 stars. With 2 stars saved the win pays 10
    /// (30 for 0→3 above) and replaces the best of 100 with this faster time. With 3 saved it pays
    /// 0 and keeps the best of 0.5.
    /// </summary>
    [Theory]
    [InlineData(2, 100f, 10, false)]
    [InlineData(3, 0.5f, 0, true)]
    public void CoinsOnlyAboveTheRecordAndBestTimeOnlyWhenFaster(int savedStars, float savedBest, int coins, bool bestKept)
    {
        PlayerPrefs.SetInt("Level5Star", savedStars);
        Func._instance._setTimeTheBest(savedBest, 5);
        WinLevel5(1);
        Assert.Equal(coins.ToString(), Label("WinCoin"));
        Assert.Equal(coins, Func._instance.Coin);
        Assert.Equal(bestKept ? savedBest : Func._instance.Time, Func._instance._getTimeTheBest(5));
    }

    [Fact]
    public void PlusFiftyPercentCoinsByAd()
    {
        // The ad button adds half the payout: 30 becomes 45, coins go from 130 to 145, and the
        // button is removed so it can't pay twice.
        Func._instance.Coin = 100;
        WinLevel5();
        Assert.Equal(130, Func._instance.Coin);
        Run("click PnlWin x2Coin");
        Assert.Equal("45", Label("WinCoin"));
        Assert.Equal(145, Func._instance.Coin);
        Assert.Null(Obj("BtnX2Coin"));
    }

    [Fact]
    public void Share()
    {
        // The share text is written to the console, which GameTest captures in output.
        WinLevel5();
        Run("click PnlWin _share");
        Assert.Contains("Shared: Congratulations !", output.ToString());
    }

    [Fact]
    public void HintByAdInGame()
    {
        // Opening the ads panel pauses the game, disables the line drawer and shows the backdrop;
        // after 1 s the panel has slid to the origin.
        Run("play 5", "click Panels _showPnlAds", "wait 1");
        Assert.Equal(0, Time.timeScale);
        Assert.False(Get<LinePhysics>("LineDrawer").enabled);
        Assert.NotNull(Obj("PnlBG"));
        Assert.Equal(Vector3.zero, Obj("PnlAds").transform.localPosition);
        // Accepting the ad logs a watched ad, sends the ads panel back to (0, -732) and brings in
        // the hint panel and its hint line.
        Run("click Panels _yesAds", "wait 1");
        Assert.Contains("Ad watched", output.ToString());
        Assert.Equal("Hint", Func._instance.NowPnlShow);
        Assert.Equal(Vector3.zero, Obj("PnlHint").transform.localPosition);
        Assert.Equal(Vector3.zero, Obj("LineHint").transform.localPosition);
        Assert.Equal(new Vector3(0, -732), Obj("PnlAds").transform.localPosition);
        // Closing the hint moves both hint objects off to (1529, 0) and re-enables drawing. Time
        // stays 0 because no line has been drawn yet.
        Run("click Panels _closeHint");
        Assert.Null(Obj("PnlBG"));
        Assert.Equal(new Vector3(1529, 0), Obj("PnlHint").transform.localPosition);
        Assert.Equal(new Vector3(1529, 0), Obj("LineHint").transform.localPosition);
        Assert.True(Get<LinePhysics>("LineDrawer").enabled);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("", Func._instance.NowPnlShow);
        // Escape closes the open hint in the same way as its close button.
        Run("click Panels _showPnlAds", "click Panels _yesAds", "key escape");
        Assert.True(Get<LinePhysics>("LineDrawer").enabled);
        Assert.Equal("", Func._instance.NowPnlShow);
    }

    /// <summary>
    /// Each way of closing the ads panel sends it back to (0, -732) and re-enables drawing, without
    /// quitting. Time resumes at 1 only if a line was already drawn and stays 0 otherwise.
    /// </summary>
    [Theory]
    [InlineData("click Panels _closePnlAds", false, 0)]
    [InlineData("click Panels _closOutside", true, 1)]
    [InlineData("key escape", true, 1)]
    [InlineData("key escape", false, 0)]
    public void ClosingAPanelPausesOnlyBeforeTheFirstLine(string close, bool lineFirst, float timeScale)
    {
        Run("play 5");
        if (lineFirst) Run("draw 600,400 700,400");
        Run("click Panels _showPnlAds", "wait 1", close);
        Assert.Equal(timeScale, Time.timeScale);
        Assert.Equal(new Vector3(0, -732), Obj("PnlAds").transform.localPosition);
        Assert.False(Application.quitRequested);
        Assert.True(Get<LinePhysics>("LineDrawer").enabled);
        Assert.Equal("", Func._instance.NowPnlShow);
    }

    [Fact]
    public void StoreInGame()
    {
        // Play draws a line first, so closing the store resumes time at 1.
        Play(5);
        Run("click Panels _showPnlStore", "wait 1");
        Assert.Equal(0, Time.timeScale);
        Assert.False(Get<LinePhysics>("LineDrawer").enabled);
        Assert.Equal(Vector3.zero, Obj("PnlStore").transform.localPosition);
        Run("click Panels _closePnlStore");
        Assert.Equal(new Vector3(0, -773), Obj("PnlStore").transform.localPosition);
        Assert.True(Get<LinePhysics>("LineDrawer").enabled);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("", Func._instance.NowPnlShow);
        // The first escape closes the store; a second one, with no panel open, quits.
        Run("click Panels _showPnlStore", "wait 1", "key escape");
        Assert.True(Get<LinePhysics>("LineDrawer").enabled);
        Assert.False(Application.quitRequested);
        Run("key escape");
        Assert.True(Application.quitRequested);
    }
}
