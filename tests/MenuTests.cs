/*
 * Checks the main menu, the shop and the values Func keeps across runs, through the same host
 * commands, by reading labels and the sprite names of shop buttons. Each test starts at the menu
 * of a fresh host with empty PlayerPrefs. Purchases go through PurchaseInappHandler.mInstance,
 * which does not pay unless CoinPacks swaps in PayingHandler; GameTest.Dispose puts back a new
 * default handler for the next test. The language tests change LANG before "menu" so that the
 * texts are picked as the menu loads.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The main menu and the shop; Func's saved state and language.</summary>
public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuOpens()
    {
        // Set before play and menu, so the menu label shows the stored value. The menu also
        // restores the music volume and the time scale that play had set to 0.
        Func._instance.Coin = 120;
        Run("play 3", "menu");
        Assert.Equal("120", Label("TxtCoin"));
        Assert.Equal("Tap to Start", Label("TapToStart"));
        Assert.Contains("Analytics: screen MainMenu", output.ToString());
        Assert.Equal(1, Func._instance._music.volume);
        Assert.Equal(1, Time.timeScale);
    }

    [Theory]
    [InlineData("vi_VN.UTF-8", "Chạm vào để bắt đầu", "Vàng")]
    [InlineData("ru_RU.UTF-8", "Нажмите, чтобы начать", "монет")]
    [InlineData("de_DE.UTF-8", "Tap to Start", "COINS")]
    public void TextsFollowTheSystemLanguage(string lang, string tapToStart, string coinsTab)
    {
        // Changed after the host is built, so only the "menu" reload picks it up. de_DE has no
        // texts of its own and falls back to English, with "COINS" as the tab label.
        Environment.SetEnvironmentVariable("LANG", lang);
        Run("menu");
        Assert.Equal(tapToStart, Label("TapToStart"));
        Assert.Equal(coinsTab, Obj("TabCoin").transform.GetChild(1).GetComponent<UILabel>().text);
    }

    [Fact]
    public void CoinsAndPenPersistAcrossARun()
    {
        // The engine is reset and a new host is built, so both values must come back from the
        // PlayerPrefs file that GameTest names.
        Func._instance.Coin = 77;
        Func._instance.ChoicePen = 2;
        Engine.Reset();
        new Host();
        Assert.Equal(77, Func._instance.Coin);
        Assert.Equal(2, Func._instance.ChoicePen);
        Assert.Equal("77", Label("TxtCoin"));
    }

    [Fact]
    public void ShopFromTheMainMenu()
    {
        // Kept from before the clicks, because _BGnone is read again after the shop closes.
        MainMenuCTL menu = Find<MainMenuCTL>();
        Run("click MainMenu _showShop", "wait 1");
        Assert.True(menu._BGnone.activeSelf);
        Assert.Equal(Vector3.zero, Obj("Shop").transform.localPosition);
        Run("click MainMenu _closeShop");
        Assert.False(menu._BGnone.activeSelf);
        Assert.Equal(new Vector3(0, -773), Obj("Shop").transform.localPosition);
        Assert.Equal("", Func._instance.NowPnlShow);

        // Escape first closes the open shop; only a second escape quits. The flag is cleared so
        // that _quit's own request can be seen.
        Run("click MainMenu _showShop", "wait 1", "key escape");
        Assert.Equal(new Vector3(0, -773), Obj("Shop").transform.localPosition);
        Assert.False(Application.quitRequested);
        Run("key escape");
        Assert.True(Application.quitRequested);
        Application.quitRequested = false;
        Run("click MainMenu _quit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void EscapeWithNoShopOpenQuits()
    {
        // host.Run reports false for this command, and the quit request is raised.
        Assert.False(host.Run("key escape"));
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void RewardedAdForCoins()
    {
        // One rewarded ad gives 30 coins, shown on the menu, in the shop and in a coin animation
        // that is gone after a second.
        Run("click MainMenu _congTien");
        Assert.Contains("Ad watched", output.ToString());
        Assert.Equal(30, Func._instance.Coin);
        Assert.Equal("30", Label("TxtCoin"));
        Assert.Equal("30", Label("ShopTxtCoin"));
        Assert.Equal("30", Label("AnimCoin"));
        Run("wait 1");
        Assert.Null(Obj("AnimCoin"));
    }

    [Fact]
    public void StoreLinks()
    {
        // Both buttons log the store page they open; only the start of each is checked.
        Run("click MainMenu button1", "click MainMenu button2");
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=", output.ToString());
        Assert.Contains("Open URL: https://play.google.com/store/apps/dev?id=", output.ToString());
    }

    [Fact]
    public void ShopTabs()
    {
        // The selected tab uses btnChange2 and the other uses btnSelect, switching with each tab
        // click.
        Assert.Equal("PEN", Obj("TabPen").transform.GetChild(1).GetComponent<UILabel>().text);
        Assert.Equal("BUY", Obj("BuyCoin3").transform.GetChild(1).GetComponent<UILabel>().text);
        Run("click Shop _pen");
        Assert.NotNull(Obj("pnlPen"));
        Assert.Null(Obj("pnlCoin"));
        Assert.Equal("btnChange2", Obj("TabPen").transform.GetChild(0).GetComponent<UISprite>().spriteName);
        Assert.Equal("btnSelect", Obj("TabCoin").transform.GetChild(0).GetComponent<UISprite>().spriteName);
        Run("click Shop _coin");
        Assert.Null(Obj("pnlPen"));
        Assert.NotNull(Obj("pnlCoin"));
        Assert.Equal("btnChange2", Obj("TabCoin").transform.GetChild(0).GetComponent<UISprite>().spriteName);
        Assert.Equal("btnSelect", Obj("TabPen").transform.GetChild(0).GetComponent<UISprite>().spriteName);
    }

    /// <summary>
    /// The mark is the first child's sprite: btnSelect before a pack is bought, btnChange after.
    /// </summary>
    static string BuyMark(int pack) => Obj("BuyCoin" + pack).transform.GetChild(0).GetComponent<UISprite>().spriteName;

    [Fact]
    public void CoinPacks()
    {
        // Pack 1 is product 0. The default handler doesn't pay, so it only logs that the purchase
        // was not made and coins stay at 0.
        Run("click Shop _congTien1");
        Assert.Contains("Purchase 0 was not made", output.ToString());
        Assert.Equal(0, Func._instance.Coin);
        Assert.Equal("btnSelect", BuyMark(1));

        // PayingHandler invokes the callback at once, so the totals grow 500, 2500, 8000, 18000.
        // Each pack's own amount is what the animation label shows.
        PurchaseInappHandler.mInstance = new PayingHandler();
        int[] amounts = { 500, 2000, 5500, 10000 };
        int total = 0;
        for (int pack = 1; pack <= 4; pack++)
        {
            Run("click Shop _congTien" + pack);
            total += amounts[pack - 1];
            Assert.Equal(total, Func._instance.Coin);
            Assert.Equal(total.ToString(), Label("ShopTxtCoin"));
            Assert.Equal(amounts[pack - 1].ToString(), Label("ShopAnimCoin"));
            Assert.Equal("btnChange", BuyMark(pack));
        }
        // The change button resets every pack mark to btnSelect.
        Run("click Shop _changeBGBtn");
        Assert.All(Enumerable.Range(1, 4), pack => Assert.Equal("btnSelect", BuyMark(pack)));
    }

    /// <summary>
    /// Index n follows the order FindGameObjectsWithTag returns, which the asserts treat as list
    /// order.
    /// </summary>
    static string PenAction(int n) => GameObject.FindGameObjectsWithTag("PenC")[n].transform.GetChild(0).GetChild(0).GetComponent<UILabel>().text;

    [Fact]
    public void PenList()
    {
        // Pen 2 is marked as owned beforehand, so it shows Use instead of BUY. Pen 0 is free and
        // in use, with the selection frame on its row.
        PlayerPrefs.SetInt("Pen2", 1);
        Run("click Shop _pen");
        GameObject[] pens = GameObject.FindGameObjectsWithTag("PenC");
        Assert.Equal(4, pens.Length);
        Assert.Equal(new[] { "pen0", "pen1", "pen2", "pen3" }, pens.Select(p => p.transform.GetChild(2).GetComponent<UISprite>().spriteName));
        Assert.Equal(new[] { "Free", "700", "900", "1000" }, pens.Select(p => p.transform.GetChild(1).GetChild(0).GetComponent<UILabel>().text));
        Assert.Equal(new[] { "Using", "BUY", "Use", "BUY" }, Enumerable.Range(0, 4).Select(PenAction));
        Assert.Equal("imgChoice", pens[0].GetComponent<UISprite>().spriteName);
    }

    [Fact]
    public void BuyOrChooseAPen()
    {
        // Buying pen 1 for 700 from 1000 leaves 300 on both labels, saves it as owned and selects
        // it. "#1" picks the second clone.
        Func._instance.Coin = 1000;
        Run("click Shop _pen", "click PenButton(Clone)#1 click");
        Assert.Equal(300, Func._instance.Coin);
        Assert.Equal(1, PlayerPrefs.GetInt("Pen1"));
        Assert.Equal(1, Func._instance.ChoicePen);
        Assert.Equal("300", Label("TxtCoin"));
        Assert.Equal("300", Label("ShopTxtCoin"));
        Assert.Equal(new[] { "Use", "Using", "BUY", "BUY" }, Enumerable.Range(0, 4).Select(PenAction));

        // Choosing an owned pen costs nothing and only moves "Using".
        Run("click PenButton(Clone)#0 click");
        Assert.Equal(300, Func._instance.Coin);
        Assert.Equal(0, Func._instance.ChoicePen);
        Assert.Equal(new[] { "Using", "Use", "BUY", "BUY" }, Enumerable.Range(0, 4).Select(PenAction));

        // The chosen pen carries into the level: the in-game pen image and the store marks follow
        // it.
        Run("click PenButton(Clone)#1 click", "play 1");
        Assert.Equal("pen1", Get<UISprite>("ImgPen").spriteName);
        Assert.Equal("btnChange", Obj("StorePen1").transform.GetChild(0).GetComponent<UISprite>().spriteName);
        Assert.Equal("btnSelect", Obj("StorePen0").transform.GetChild(0).GetComponent<UISprite>().spriteName);
    }

    [Fact]
    public void TooFewCoinsPulsesTheCoinLabelRed()
    {
        // 800 is less than pen 3's 1000, so nothing is bought. The coin label turns red and
        // scales, then takes back its colour after a second.
        Func._instance.Coin = 800;
        Run("click Shop _pen", "click PenButton(Clone)#3 click");
        Assert.Equal(800, Func._instance.Coin);
        Assert.Equal(0, PlayerPrefs.GetInt("Pen3"));
        Assert.Equal(Color.red, Get<UILabel>("TxtCoin").color);
        Assert.True(Get<TweenScale>("TxtCoin").enabled);
        Run("wait 1");
        Assert.Equal((Color)new Color32(34, 69, 95, 255), Get<UILabel>("TxtCoin").color);
    }
}
