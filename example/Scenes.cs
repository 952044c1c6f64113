/*
 * Builds in code the objects the game's scripts expect, setting each script field directly.
 * Bootstrap makes the lasting Func object with its audio sources, and fills level slots 1 to
 * Levels with one shared Level prefab and a hint resource each. The host passes the returned
 * object on to GamePlay. MainMenu and GamePlay each build a scene: cameras, NGUI panels that slide
 * in through position tweens, labels the scripts write into, and the callbacks the tweens call
 * when they finish. Objects that scripts show later are created inactive through Hidden.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The host's part that Unity's scene and prefab files play: builds, in code, the bootstrap
/// object, the main menu, the gameplay scene and one plain level prefab used for every level
/// number. Art is left out: labels and sprites are blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Level numbers run from 1 to 43; the arrays in Bootstrap get Levels + 1 slots, and slot 0
    /// stays null.
    /// </summary>
    public const int Levels = 43;

    static GameObject Obj(string name, GameObject parent, params Type[] types)
    {
        var g = new GameObject(name, types);
        if (parent != null) g.transform.SetParent(parent.transform);
        return g;
    }

    static GameObject Hidden(string name, GameObject parent)
    {
        GameObject g = Obj(name, parent);
        g.SetActive(false);
        return g;
    }

    static UILabel Label(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<UILabel>();
    }

    static UnityEngine.UI.Text Text(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<UnityEngine.UI.Text>();
    }

    /// <summary>A tween that waits, disabled, until a script plays it.</summary>
    static T Tween<T>(GameObject g, Vector3 from, Vector3 to, Action finished = null) where T : UITweener
    {
        T tween = g.AddComponent<T>();
        if (tween is TweenPosition p)
        {
            p.from = from;
            p.to = to;
            // The object moves to the start position at once, so a panel sits at from before any
            // script plays it; scale tweens leave the scale as it is until played.
            g.transform.localPosition = from;
        }
        else if (tween is TweenScale s)
        {
            s.from = from;
            s.to = to;
        }
        tween.enabled = false;
        // A null callback leaves the tween with nothing to call when it finishes.
        tween.SetOnFinished(finished);
        return tween;
    }

    /// <summary>NGUI button: background sprite first, label second.</summary>
    static GameObject Button(string name, GameObject parent)
    {
        GameObject b = Obj(name, parent);
        Obj("Background", b).AddComponent<UISprite>().spriteName = "btnSelect";
        Label("Label", b);
        return b;
    }

    static GameObject Camera()
    {
        GameObject cam = Obj("Main Camera", null, typeof(Camera));
        // The tag is what Camera.main looks up, so LinePhysics can turn mouse positions into world
        // points.
        cam.tag = "MainCamera";
        return cam;
    }

    public static GameObject Bootstrap()
    {
        GameObject boot = Obj("Func", null);
        Func func = boot.AddComponent<Func>();
        func._music = boot.AddComponent<AudioSource>();
        func._click = boot.AddComponent<AudioSource>();
        func._star = boot.AddComponent<AudioSource>();
        func._levelLoad = new GameObject[Levels + 1];
        func._tex = new Sprite[Levels + 1];
        // A single Level object serves every level number, so all 43 levels play the same layout.
        GameObject level = Level();
        GameObject hint = Obj("Hint", null);
        hint.MakePrefab();
        for (int i = 1; i <= Levels; i++)
        {
            func._levelLoad[i] = level;
            // Registers the keys Hint/Hint1 to Hint/Hint43, all naming the same hint object.
            Resources.Register("Hint/Hint" + i, hint);
        }
        return boot;
    }

    public static void MainMenu()
    {
        GameObject cam = Camera();
        cam.AddComponent<IsTheFirstTimePlay>();
        cam.AddComponent<ShowFPS>();
        GameObject ui = Obj("UI Root", null);
        MainMenuCTL menu = Obj("MainMenu", ui).AddComponent<MainMenuCTL>();
        menu._tapToStart = Label("TapToStart", menu.gameObject);
        menu._txtCoin1 = CoinLabel("TxtCoin", menu.gameObject);
        menu._BGnone = Hidden("BGnone", ui);
        // menu._finishAnim is bound to this menu, so the coin animation calls back into it when
        // the rise ends.
        menu._animCoin = AnimCoin("AnimCoin", menu.gameObject, menu._finishAnim);

        GameObject shop = Obj("Shop", ui);
        menu._pnlShop = shop;
        // The shop starts at y -773 and slides up to zero when played.
        Tween<TweenPosition>(shop, new Vector3(0, -773), Vector3.zero);
        ShopCTL shopCtl = shop.AddComponent<ShopCTL>();
        // Both controllers hold the same two coin labels: the shop's label and the menu's TxtCoin.
        shopCtl._txtCoin2 = menu._txtCoin2 = CoinLabel("ShopTxtCoin", shop);
        shopCtl._txtCoin1 = menu._txtCoin1;
        shopCtl._animCoin = AnimCoin("ShopAnimCoin", shop, shopCtl._finishAnim);
        shopCtl.btnAllInShop = new[] { Button("TabCoin", shop), Button("TabPen", shop) };
        GameObject panels = Obj("ShopPanels", shop);
        shopCtl._allPnlInShop = panels;
        GameObject pnlCoin = Obj("pnlCoin", panels);
        GameObject pnlPen = Hidden("pnlPen", panels);
        shopCtl._btnBuyCoin = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            shopCtl._btnBuyCoin[i] = Button("BuyCoin" + (i + 1), pnlCoin);
            // Each pass adds one buy button and one pen entry, giving _numImg values 0 to 3.
            shopCtl._buttonPenList.Add(new ShopCTL._Penimg { _numImg = i });
        }
        shopCtl.ParentPen = Obj("PenGrid", pnlPen);
        // The grid is disabled so it does not lay out its children until a script enables it.
        shopCtl.ParentPen.AddComponent<UIGrid>().enabled = false;
        // The pen button is a prefab at the root, not a child of the shop.
        shopCtl._penAvc = PenButton();
    }

    static UILabel CoinLabel(string name, GameObject parent)
    {
        UILabel label = Label(name, parent);
        label.gameObject.tag = "txtCoin";
        label.color = new Color32(34, 69, 95, 255);
        // The coin label grows from 1 to 1.3 times its size when the tween is played.
        Tween<TweenScale>(label.gameObject, Vector3.one, new Vector3(1.3f, 1.3f, 1));
        return label;
    }

    static GameObject AnimCoin(string name, GameObject parent, Action finished)
    {
        UILabel label = Label(name, parent);
        Tween<TweenPosition>(label.gameObject, Vector3.zero, new Vector3(0, 100), finished);
        // Hidden after the tween has set its start position; it rises 100 units when shown and
        // played.
        label.gameObject.SetActive(false);
        return label.gameObject;
    }

    /// <summary>Pen-button prefab: button (with its label), price (label, coin icon), pen image.</summary>
    static GameObject PenButton()
    {
        GameObject pen = Obj("PenButton", null);
        pen.MakePrefab();
        pen.tag = "PenC";
        pen.AddComponent<UISprite>().spriteName = "KhungPen";
        btnPen ctl = pen.AddComponent<btnPen>();
        GameObject button = Obj("Button", pen);
        button.AddComponent<UISprite>().spriteName = "btnSelect";
        Label("Label", button);
        // _text is the Price object, not a label: the price label and coin icon are its children.
        ctl._text = Obj("Price", pen);
        Label("PriceLabel", ctl._text);
        Obj("CoinIcon", ctl._text).AddComponent<UISprite>().spriteName = "coin";
        ctl.imgPen = Obj("PenImage", pen).AddComponent<UISprite>();
        return pen;
    }

    public static void GamePlay(GameObject boot)
    {
        Camera();
        GameObject canvas = Obj("Canvas", null, typeof(RectTransform), typeof(Canvas), typeof(ScaleGamePlay));
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
        GameObject frame = Obj("KhungGamePlay", canvas, typeof(RectTransform));
        ((RectTransform)frame.transform).sizeDelta = new Vector2(960, 540);
        GameObject play = Obj("PlayFrame", canvas);
        SetStar star = play.AddComponent<SetStar>();

        GamePlayManager gm = Obj("GamePlay", null).AddComponent<GamePlayManager>();
        LoadLevelPlay loader = gm.gameObject.AddComponent<LoadLevelPlay>();
        // The loader is given the play frame's transform and the bootstrap object passed in by the
        // host.
        loader._tran = play.transform;
        loader._gb = boot;
        gm._txtQuest = Label("Quest", gm.gameObject).gameObject;
        gm._showTime = Label("Time", gm.gameObject).gameObject;
        gm._txtLevel = Label("LevelNumber", gm.gameObject).gameObject;
        gm._txtTimeBest = Label("TimeBest", gm.gameObject).gameObject;

        MiniCam mini = Obj("MiniCam", null).AddComponent<MiniCam>();
        // The mini camera and its image start inactive; only the mission frame is visible.
        Hidden("MiniCamera", mini.gameObject).AddComponent<Camera>();
        mini._image = Hidden("MiniCamImage", mini.gameObject).transform;
        mini._khungMission = Obj("MissionFrame", mini.gameObject);
        LinePhysics drawer = Obj("LineDrawer", null).AddComponent<LinePhysics>();
        drawer._miniCam = mini;

        star._khungGamePlay = (RectTransform)frame.transform;
        star._gamePlayerManager = gm;
        star._3 = Hidden("Count3", canvas);
        star._2 = Hidden("Count2", canvas);
        star._1 = Hidden("Count1", canvas);
        // Pairs each count object with the method its tween calls when done: Count3 with _hide3,
        // Count2 with _hide2, Count1 with _hide1.
        foreach ((GameObject count, Action hide) in new (GameObject, Action)[] { (star._3, star._hide3), (star._2, star._hide2), (star._1, star._hide1) })
        {
            Tween<TweenScale>(count, Vector3.zero, Vector3.one, hide);
            // Substring(5) drops "Count", so Count3 shows "3".
            count.AddComponent<UILabel>().text = count.name.Substring(5);
        }
        star._effectWin = Hidden("EffectWin", canvas);

        pnlWinCTL win = Obj("PnlWin", canvas).AddComponent<pnlWinCTL>();
        star._pnlWin = win.gameObject;
        // The screenshot image starts empty, so show prints "image none" until a sprite is set.
        star._img = Obj("Screenshot", win.gameObject).AddComponent<UI2DSprite>();
        win._line = drawer.gameObject;
        win._min = mini;
        win._wwin = star;
        win._txtTime = Label("WinTime", win.gameObject).gameObject;
        win._coinAFterGame = Label("WinCoin", win.gameObject);
        GameObject x2 = Button("BtnX2Coin", win.gameObject);
        // Child 1 of a Button is its label, so x50 is the text on the double-coin button.
        win.x50 = x2.transform.GetChild(1).GetComponent<UILabel>();
        win._nextButton = Button("BtnNext", win.gameObject);
        // The stars chain: when star 1 finishes it calls _setStar2, star 2 calls _setStar3, and
        // star 3 calls _soundEndStar3.
        win._star1 = WinStar("WinStar1", win.gameObject, win._setStar2);
        win._star2 = WinStar("WinStar2", win.gameObject, win._setStar3);
        win._star3 = WinStar("WinStar3", win.gameObject, win._soundEndStar3);
        win.gameObject.SetActive(false);

        pnlCTL panels = Obj("Panels", canvas).AddComponent<pnlCTL>();
        panels._Line = drawer.gameObject;
        panels._btnX2Coin = x2;
        panels._pnlBG = Hidden("PnlBG", panels.gameObject);
        panels._pnlADs = Obj("PnlAds", panels.gameObject);
        // The ads panel starts 732 units down; the hint panel and hint line start 1529 units to
        // the right.
        Tween<TweenPosition>(panels._pnlADs, new Vector3(0, -732), Vector3.zero);
        gm.hint = Label("HintText", panels._pnlADs);
        gm.Yes = Label("YesText", panels._pnlADs);
        gm.No = Label("NoText", panels._pnlADs);
        panels._pnlHint = Obj("PnlHint", panels.gameObject);
        Tween<TweenPosition>(panels._pnlHint, new Vector3(1529, 0), Vector3.zero);
        panels._LineHint = Obj("LineHint", panels.gameObject);
        Tween<TweenPosition>(panels._LineHint, new Vector3(1529, 0), Vector3.zero);
        Obj("HintHolder", panels._LineHint).AddComponent<HintLoad>();
        panels._pnlStore = Obj("PnlStore", panels.gameObject);
        Tween<TweenPosition>(panels._pnlStore, new Vector3(0, -773), Vector3.zero);
        for (int i = 0; i < 4; i++)
        {
            GameObject pen = Obj("StorePen" + i, panels._pnlStore);
            pen.AddComponent<ShowChoicePen>().numPen = i;
            Obj("Background", pen).AddComponent<UISprite>().spriteName = "btnSelect";
        }

        GameObject imgPen = Obj("ImgPen", canvas);
        imgPen.tag = "imgPen";
        imgPen.AddComponent<UISprite>();
        imgPen.AddComponent<PenShow>();
        Obj("Share", null).AddComponent<NativeShare>();
    }

    static GameObject WinStar(string name, GameObject parent, Action finished)
    {
        GameObject star = Hidden(name, parent);
        star.AddComponent<UISprite>().spriteName = "star";
        // Unlike the other tweens this one is left enabled, so the star scales from 0 to 1 as soon
        // as a script shows it.
        Tween<TweenScale>(star, Vector3.zero, Vector3.one, finished).enabled = true;
        return star;
    }

    /// <summary>
    /// The plain level: the objects SetMission looks for, each mission starting as Null (as in a
    /// prefab), the magnets, a spawned ball and tagged objects to bring into contact.
    /// </summary>
    static GameObject Level()
    {
        GameObject level = Obj("Level", null);
        level.MakePrefab();
        level.tag = "Level";
        level.AddComponent<SetMission>();
        level.AddComponent<MissionTo>();
        level.AddComponent<Level38>()._txt = Text("Count38", level);
        Level40 counters = level.AddComponent<Level40>();
        counters._txtGreen = Text("CountGreen", level);
        counters._txtBlue = Text("CountBlue", level);
        counters._txtRed = Text("CountRed", level);
        InstanteObj spawner = level.AddComponent<InstanteObj>();
        // The ball has no parent and is made a prefab of its own, so it is not part of the level
        // object.
        spawner._ball = Tagged("Ball", null, "Ball");
        spawner._ball.MakePrefab();
        spawner._ball.AddComponent<Rigidbody2D>();
        spawner._ball.AddComponent<SpriteRenderer>();
        // One spawn entry: a ball at (0, 100) scaled to 10 by 10.
        spawner._ballSet.Add(new InstanteObj.Objset { _objPos = new Vector3(0, 100), _objScale = new Vector3(10, 10, 1) });

        Holder("GreenCup", setID.IdName.GreenCup, level, true);
        Holder("RedCup", setID.IdName.RedCup, level, true);
        Holder("BlueCup", setID.IdName.BlueCup, level, true);
        Holder("CoinCatcher", setID.IdName.Ball, level, false);
        Holder("RedSquare", setID.IdName.hvRed, level, false);
        Holder("Wood", setID.IdName.Wood, level, false);
        // Child 0 of Pinwheel is the PinwheelButton that Holder made, and that child gets the
        // body.
        Holder("Pinwheel", setID.IdName.ChongChong, level, true).transform.GetChild(0).gameObject.AddComponent<Rigidbody2D>();
        // The plus magnet sits at x -100 and the minus magnet at x 100 inside the level.
        Magnet("MagnetPlus", setID.IdName.BallCong, level, true, -100);
        Magnet("MagnetMinus", setID.IdName.BallTru, level, false, 100);
        Holder("Swing", setID.IdName.DuQuay, level, true);
        // Each gets a collider and its tag as both name and tag, with no script.
        foreach (string tag in new[] { "RedBall", "BlueBall", "Coin", "Water" }) Tagged(tag, level, tag);
        return level;
    }

    static GameObject Tagged(string name, GameObject parent, string tag)
    {
        // With a collider already present, a trigger contact passes this object's own collider
        // instead of adding one.
        GameObject g = Obj(name, parent, typeof(Collider2D));
        g.tag = tag;
        return g;
    }

    /// <summary>An object with its setID; its mission sits on a child "Button" or on itself.</summary>
    static GameObject Holder(string name, setID.IdName id, GameObject level, bool button)
    {
        GameObject g = Obj(name, level, typeof(Collider2D));
        g.AddComponent<setID>()._type = id;
        // The child is named after the holder, as GreenCupButton, and has its own collider.
        GameObject target = button ? Obj(name + "Button", g, typeof(Collider2D)) : g;
        target.AddComponent<MissonCon>()._type = MissonCon.MissionType.Null;
        return g;
    }

    static void Magnet(string name, setID.IdName id, GameObject level, bool plus, float x)
    {
        GameObject g = Holder(name, id, level, true);
        // The tag is set after Holder, which leaves holders untagged; Ball+ marks the plus magnet
        // and Ball- the minus.
        g.tag = plus ? "Ball+" : "Ball-";
        g.transform.localPosition = new Vector3(x, 0);
        g.AddComponent<MagnetBall>()._isPlus = plus;
        g.AddComponent<Rigidbody2D>();
    }
}
