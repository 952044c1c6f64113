/*
 * Builds small scenes with New and Scene, sets component fields by hand, then steps the engine or
 * fakes contacts by object name. The magnet flag and the counters use real levels through Play
 * instead. Scene loads the builder's objects and runs one frame before the test reads anything, so
 * values set at start-up are already in place. Objects made inside a builder are passed out
 * through captured locals.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The level parts. The plain level places the magnets and the counters; the other
/// parts get a small scene here, set up as a level prefab would hold them.
/// </summary>
public class PartsTests : GameTest
{
    /// <summary>
    /// Each object gets a Collider2D so that contact commands can name it. The position is local.
    /// </summary>
    static GameObject New(string name, string tag = "Untagged", float x = 0, float y = 0)
    {
        var g = new GameObject(name, typeof(Collider2D)) { tag = tag };
        g.transform.localPosition = new Vector3(x, y);
        return g;
    }

    static void Scene(Action build)
    {
        Engine.LoadScene(build);
        Engine.Frame();
    }

    /// <summary>
    /// Only the "Ball+" tag makes a plus magnet, so "Ball-" gives a minus one.
    /// </summary>
    static MagnetBall Magnet(string name, string tag, float x)
    {
        GameObject g = New(name, tag, x);
        g.AddComponent<Rigidbody2D>();
        MagnetBall m = g.AddComponent<MagnetBall>();
        m._isPlus = tag == "Ball+";
        return m;
    }

    /// <summary>
    /// At 30 apart, like poles push apart: the plus ball moves to -x and the other to +x. Unlike
    /// poles pull together. At 60 apart there is no force, so the sign is 0.
    /// </summary>
    [Theory]
    [InlineData("Ball+", 30, -1)]
    [InlineData("Ball-", 30, 1)]
    [InlineData("Ball-", 60, 0)]
    public void Magnets(string otherTag, float distance, int direction)
    {
        MagnetBall plus = null, other = null;
        Scene(() =>
        {
            plus = Magnet("Plus", "Ball+", 0);
            other = Magnet("Other", otherTag, distance);
        });
        Engine.Run(0.5f);
        Assert.Equal(direction, Math.Sign(plus.GetComponent<Rigidbody2D>().velocity.x));
        Assert.Equal(-direction, Math.Sign(other.GetComponent<Rigidbody2D>().velocity.x));
    }

    [Fact]
    public void MagnetsLeavingEachOtherSetTheSharedFlag()
    {
        // On level 18 the flag is static and shared. The magnets leaving each other set it, and
        // staying in contact clears it again.
        Play(18);
        Run("contact CollisionExit MagnetPlus MagnetMinus");
        Assert.True(MagnetBall._isWinCheck);
        Run("contact CollisionStay MagnetPlus MagnetMinus");
        Assert.False(MagnetBall._isWinCheck);
    }

    [Fact]
    public void ColourChanger()
    {
        Scene(() =>
        {
            // Only "Ball" is listed, so the ball turns red and is retagged RedBall while the coin
            // keeps its white colour and its tag.
            ChangeBall changer = New("Changer").AddComponent<ChangeBall>();
            changer._other = new[] { "Ball" };
            changer._color = Color.red;
            changer._changeTag = "RedBall";
            New("Ball", "Ball").AddComponent<SpriteRenderer>();
            New("Coin", "Coin").AddComponent<SpriteRenderer>();
        });
        Run("contact TriggerEnter Changer Ball", "contact TriggerEnter Changer Coin");
        Assert.Equal(Color.red, Get<SpriteRenderer>("Ball").color);
        Assert.Equal("RedBall", Obj("Ball").tag);
        Assert.Equal(Color.white, Get<SpriteRenderer>("Coin").color);
        Assert.Equal("Coin", Obj("Coin").tag);
    }

    [Fact]
    public void CoinsToWin()
    {
        Scene(() =>
        {
            // With _countWin 2 the ball is ignored and kept. Each coin eaten is destroyed, and the
            // second one wins the level.
            New("Eater").AddComponent<EatCoin>()._countWin = 2;
            New("Coin1", "Coin");
            New("Coin2", "Coin");
            New("Ball", "Ball");
        });
        Run("contact TriggerEnter Eater Ball", "contact TriggerEnter Eater Coin1");
        Assert.Null(Obj("Coin1"));
        Assert.NotNull(Obj("Ball"));
        Assert.False(Func._instance.IsWin);
        Run("contact TriggerEnter Eater Coin2");
        Assert.True(Func._instance.IsWin);
    }

    [Fact]
    public void BallSpawner()
    {
        InstanteBall spawner = null;
        Scene(() =>
        {
            // Nothing spawns in the first 0.5 s. By 1.1 s one ball sits under the spawner at (0,
            // -28.6) and the text reads 2; after 3.1 s all three are out and it reads 0.
            spawner = New("Spawner").AddComponent<InstanteBall>();
            spawner._numBall = 3;
            spawner._ball = New("Ball", "Ball");
            spawner._ball.MakePrefab();
            spawner._txt = New("Count").AddComponent<UnityEngine.UI.Text>();
        });
        Engine.Run(0.5f);
        Assert.Equal("3", spawner._txt.text);
        Assert.Equal(0, spawner.transform.childCount);
        Engine.Run(0.6f);
        Assert.Equal("2", spawner._txt.text);
        Assert.Equal(new Vector3(0, -28.6f), spawner.transform.GetChild(0).localPosition);
        Engine.Run(2);
        Assert.Equal("0", spawner._txt.text);
        Assert.Equal(3, spawner.transform.childCount);
    }

    [Fact]
    public void Counters()
    {
        // Level 30's counter goes from 12 to 11 for one caught coin.
        Play(30);
        Assert.Equal("12", Get<UnityEngine.UI.Text>("Count38").text);
        Run("contact TriggerEnter CoinCatcher Coin");
        Assert.Equal("11", Get<UnityEngine.UI.Text>("Count38").text);

        Play(32);
        // On level 32 each cup counter ends at 9 after its own ball. RedBall in the blue cup does
        // not lower the blue count.
        Run("contact TriggerEnter GreenCupButton Ball(Clone)", "contact TriggerEnter RedCupButton RedBall", "contact TriggerEnter BlueCupButton BlueBall", "contact TriggerEnter BlueCupButton RedBall");
        Assert.Equal("9", Get<UnityEngine.UI.Text>("CountGreen").text);
        Assert.Equal("9", Get<UnityEngine.UI.Text>("CountRed").text);
        Assert.Equal("9", Get<UnityEngine.UI.Text>("CountBlue").text);
    }

    [Fact]
    public void Spring()
    {
        GameObject spring = null, body = null;
        Scene(() =>
        {
            // At a height of 10.6 the spring body starts at scale 1.01 and a box it touches gets
            // no push. Moved down to 5, the body squeezes to 0.45 and the box is pushed upward.
            spring = New("Spring", "Untagged", 0, 10.6f);
            body = New("Body");
            body.transform.SetParent(spring.transform);
            spring.AddComponent<SpringPush>()._body = body.transform;
            New("Box").AddComponent<Rigidbody2D>();
        });
        Assert.Equal(1.01f, body.transform.localScale.y, 3);
        Run("contact CollisionEnter Spring Box", "wait 0.2");
        Assert.Equal(0, Get<Rigidbody2D>("Box").velocity.y);
        spring.transform.localPosition = new Vector3(0, 5);
        Run("wait 0.2");
        Assert.Equal(0.45f, body.transform.localScale.y, 3);
        Assert.True(Get<Rigidbody2D>("Box").velocity.y > 0);
    }

    [Fact]
    public void Water()
    {
        GameObject wave = null;
        Scene(() =>
        {
            // Inactive at first, so the assert shows that the box entering the water turned it on.
            wave = New("Wave");
            wave.SetActive(false);
            New("Water").AddComponent<underWater>()._wave = wave;
            New("Box");
        });
        Run("contact TriggerEnter Water Box");
        Assert.True(wave.activeSelf);
    }

    [Fact]
    public void LevelPages()
    {
        ScrollRect pages = null;
        RectTransform panel = null;
        Scene(() =>
        {
            // Pages sit at 0, 500 and 1000 under a panel at -700, so with the centre at the origin
            // page 1 is 200 away and page 2 is 300.
            panel = (RectTransform)new GameObject("Panel", typeof(RectTransform)).transform;
            pages = new GameObject("Pages").AddComponent<ScrollRect>();
            pages._panel = panel;
            pages._center = (RectTransform)new GameObject("Center", typeof(RectTransform)).transform;
            pages._pnl = new RectTransform[3];
            for (int i = 0; i < 3; i++)
            {
                pages._pnl[i] = (RectTransform)new GameObject("Page" + i, typeof(RectTransform)).transform;
                pages._pnl[i].SetParent(panel);
                pages._pnl[i].anchoredPosition = new Vector2(500 * i, 0);
            }
            panel.anchoredPosition = new Vector2(-700, 0);
        });
        // While a drag is in progress the panel stays where it is.
        Run("click Pages _startDrag");
        float dragged = panel.anchoredPosition.x;
        Run("wait 1");
        Assert.Equal(dragged, panel.anchoredPosition.x);
        // On release the panel snaps to -500, which puts the nearest page, page 1, at the centre.
        Run("click Pages _endDrag", "wait 1");
        Assert.Equal(-500, panel.anchoredPosition.x, 0);
    }

    [Fact]
    public void SmallParts()
    {
        // After 2 s the frame counter reads "16.7 ms (60 fps)", taken from GUI.texts.
        Run("wait 2");
        Assert.Equal("16.7 ms (60 fps)", GUI.texts[0]);
        // The key is unset at first, so it reads 0; loading the menu leaves a saved 5 as it is.
        Assert.Equal(0, PlayerPrefs.GetInt("IsTheFirstTime"));
        PlayerPrefs.SetInt("IsTheFirstTime", 5);
        Run("menu");
        Assert.Equal(5, PlayerPrefs.GetInt("IsTheFirstTime"));
        Assert.True(PlayerPrefs.HasKey("IsTheFirstTime"));
        // Playing a level writes "1280" to the console output.
        Run("play 1");
        Assert.Contains("1280", output.ToString());
    }
}
