/*
 * Drives the shop screen: it fills the pen grid from _buttonPenList, sets tab and buy-button
 * labels in the current language, and switches between the coin and pen panels. Coin packs go
 * through PurchaseInappHandler with a product index from 0 to 3. Each pack's callback credits
 * Func._instance.Coin, refreshes the coin labels, replays the floating amount tween and marks the
 * bought button. Buttons are read by child position: child 0 holds the background UISprite, child
 * 1 the UILabel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopCTL : MonoBehaviour
{
    #region ("public class")
    /// <summary>
    /// Inspector entry for one pen; InstancePen uses only each entry's position in the list, not
    /// _numImg or _isBuy.
    /// </summary>
    [System.Serializable]
    public class _Penimg
    {
        public int _numImg;
        public bool _isBuy;
    }
    #endregion

    #region ("bien")
    /// <summary>
    /// The children of _allPnlInShop are the tab panels, matched by the names "pnlPen" and
    /// "pnlCoin". btnAllInShop[0] is the coin tab and [1] the pen tab, and _btnBuyCoin[0] to [3]
    /// match the four coin packs.
    /// </summary>
    public GameObject _allPnlInShop, _animCoin;
    public GameObject[] btnAllInShop, _btnBuyCoin;
    /// <summary>
    /// _txtCoin1 may be left unassigned, since the purchase callbacks check it for null; _txtCoin2
    /// is written unconditionally.
    /// </summary>
    public UILabel _txtCoin2, _txtCoin1;
    public GameObject _penAvc, ParentPen;
    public List<_Penimg> _buttonPenList;
    #endregion
    private void Start()
    {
        InstancePen();
        _text();
        _txtCoin2.text = Func._instance.Coin.ToString();

    }
    #region("Ngon ngu")
    /// <summary>
    /// Writes the localized label into child 1 of each tab and buy button; a LanguageI outside the
    /// LanguageData array range throws here on start.
    /// </summary>
    void _text()
    {
        btnAllInShop[0].transform.GetChild(1).GetComponent<UILabel>().text = LanguageData.Coins[Func._instance.LanguageI];
        btnAllInShop[1].transform.GetChild(1).GetComponent<UILabel>().text = LanguageData.Pen[Func._instance.LanguageI];
        for (int i = 0; i < _btnBuyCoin.Length; i++)
        {
            _btnBuyCoin[i].transform.GetChild(1).GetComponent<UILabel>().text = LanguageData.Buy[Func._instance.LanguageI];
        }
    }
    #endregion
    #region("click vao cac button")
    /// <summary>
    /// Shows only the panel named "pnlPen" and hides every other child of _allPnlInShop, so a panel
    /// renamed away from that name stays hidden.
    /// </summary>
    public void _pen()
    {
        for (int i = 0; i < _allPnlInShop.transform.childCount; i++)
        {
            if (_allPnlInShop.transform.GetChild(i).name != "pnlPen")
            {
                _allPnlInShop.transform.GetChild(i).gameObject.SetActive(false);
            }
            else
            {
                _allPnlInShop.transform.GetChild(i).gameObject.SetActive(true);
            }

        }

        // Leaves the pen tab with the "btnChange2" background and every other tab with
        // "btnSelect"; e.g. with three tabs, index 1 gets btnChange2 and 0 and 2 get btnSelect.
        for (int i = 0; i < btnAllInShop.Length; i++)
        {
            btnAllInShop[1].transform.GetChild(0).GetComponent<UISprite>().spriteName = "btnChange2";
            if (i != 1)
            {
                btnAllInShop[i].transform.GetChild(0).GetComponent<UISprite>().spriteName = "btnSelect";
            }
        }
        Func._instance._buttonSound();
    }
    public void _coin()
    {
        for (int i = 0; i < _allPnlInShop.transform.childCount; i++)
        {
            if (_allPnlInShop.transform.GetChild(i).name != "pnlCoin")
            {
                _allPnlInShop.transform.GetChild(i).gameObject.SetActive(false);
            }
            else
            {
                _allPnlInShop.transform.GetChild(i).gameObject.SetActive(true);
            }
        }
        for (int i = 0; i < btnAllInShop.Length; i++)
        {
            btnAllInShop[0].transform.GetChild(0).GetComponent<UISprite>().spriteName = "btnChange2";
            if (i != 0)
            {
                btnAllInShop[i].transform.GetChild(0).GetComponent<UISprite>().spriteName = "btnSelect";
            }
        }
        Func._instance._buttonSound();

    }
    /// <summary>
    /// Resets every coin-pack button background to "btnSelect", clearing the "btnChange" mark a
    /// completed purchase leaves.
    /// </summary>
    public void _changeBGBtn()
    {
        for (int i = 0; i < _btnBuyCoin.Length; i++)
        {
            _btnBuyCoin[i].transform.GetChild(0).GetComponent<UISprite>().spriteName = "btnSelect";
        }
    }
    #region("Cong tien trong store")

    /// <summary>
    /// Plays the click sound, then hands product index 0 and a fresh event wrapping initcongtien1
    /// to the purchase handler. The coins are credited only when that handler invokes the event,
    /// not by this method.
    /// </summary>
    public void _congTien1()
    {
        Func._instance._buttonSound();
        UnityEngine.Events.UnityEvent _event = new UnityEngine.Events.UnityEvent();
        _event.AddListener(initcongtien1);
        PurchaseInappHandler.mInstance.Purchase(_event, 0);

    }
    /// <summary>
    /// Credits 500 coins, e.g. a balance of 120 becomes 620, then updates the labels, restarts the
    /// amount tween from its beginning and marks buy button 0. initcongtien2 to 4 repeat this with
    /// 2000, 5500 and 10000 coins and buttons 1 to 3.
    /// </summary>
    public void initcongtien1()
    {
        Func._instance.Coin += 500;
        _txtCoin2.text = Func._instance.Coin.ToString();
        if (_txtCoin1 != null)
        {
            _txtCoin1.text = Func._instance.Coin.ToString();

        }
        _animCoin.SetActive(true);
        _animCoin.GetComponent<UILabel>().text = "500";
        _animCoin.GetComponent<TweenPosition>().ResetToBeginning();
        _animCoin.GetComponent<TweenPosition>().enabled = true;
        _btnBuyCoin[0].transform.GetChild(0).GetComponent<UISprite>().spriteName = "btnChange";
    }
    public void _congTien2()
    {
        Func._instance._buttonSound();
        UnityEngine.Events.UnityEvent _event = new UnityEngine.Events.UnityEvent();
        _event.AddListener(initcongtien2);
        PurchaseInappHandler.mInstance.Purchase(_event, 1);
    }
    public void initcongtien2()
    {
        Func._instance.Coin += 2000;
        _txtCoin2.text = Func._instance.Coin.ToString();
        if (_txtCoin1 != null)
        {
            _txtCoin1.text = Func._instance.Coin.ToString();

        }
        _animCoin.SetActive(true);
        _animCoin.GetComponent<UILabel>().text = "2000";
        _animCoin.GetComponent<TweenPosition>().ResetToBeginning();
        _animCoin.GetComponent<TweenPosition>().enabled = true;
        _btnBuyCoin[1].transform.GetChild(0).GetComponent<UISprite>().spriteName = "btnChange";
    }
    public void _congTien3()
    {
        Func._instance._buttonSound();
        UnityEngine.Events.UnityEvent _event = new UnityEngine.Events.UnityEvent();
        _event.AddListener(initcongtien3);
        PurchaseInappHandler.mInstance.Purchase(_event, 2);
    }
    public void initcongtien3()
    {
        Func._instance.Coin += 5500;
        _txtCoin2.text = Func._instance.Coin.ToString();
        if (_txtCoin1 != null)
        {
            _txtCoin1.text = Func._instance.Coin.ToString();

        }
        _animCoin.SetActive(true);
        _animCoin.GetComponent<UILabel>().text = "5500";
        _animCoin.GetComponent<TweenPosition>().ResetToBeginning();
        _animCoin.GetComponent<TweenPosition>().enabled = true;
        _btnBuyCoin[2].transform.GetChild(0).GetComponent<UISprite>().spriteName = "btnChange";
    }
    public void _congTien4()
    {
        Func._instance._buttonSound();
        UnityEngine.Events.UnityEvent _event = new UnityEngine.Events.UnityEvent();
        _event.AddListener(initcongtien4);
        PurchaseInappHandler.mInstance.Purchase(_event, 3);
    }
    public void initcongtien4()
    {
        Func._instance.Coin += 10000;
        _txtCoin2.text = Func._instance.Coin.ToString();
        if (_txtCoin1 != null)
        {
            _txtCoin1.text = Func._instance.Coin.ToString();

        }
        _animCoin.SetActive(true);
        _animCoin.GetComponent<UILabel>().text = "10000";
        _animCoin.GetComponent<TweenPosition>().ResetToBeginning();
        _animCoin.GetComponent<TweenPosition>().enabled = true;
        _btnBuyCoin[3].transform.GetChild(0).GetComponent<UISprite>().spriteName = "btnChange";
    }
    /// <summary>
    /// Hides the floating amount label, which stays active after a purchase until this is called.
    /// </summary>
    public void _finishAnim()
    {
        _animCoin.SetActive(false);
    }
    #endregion
    #endregion
    /// <summary>
    /// Creates one pen button under ParentPen per list entry. Each gets the entry's index as
    /// _numPen and the sprite "pen" plus that index, e.g. "pen2". It also gets a price string of 0,
    /// 700, 900 or 1000 for indexes 0 to 3; higher indexes keep the prefab's _gia.
    /// </summary>
    void InstancePen()
    {
        foreach (var _i in _buttonPenList)
        {
            GameObject _pen = Instantiate(_penAvc);
            btnPen _penCtl = _pen.GetComponent<btnPen>();
            // IndexOf returns the first match, so the same _Penimg instance listed twice gives
            // both buttons the same index.
            _penCtl._numPen = _buttonPenList.IndexOf(_i);
            _pen.transform.SetParent(ParentPen.transform);
            _pen.transform.localScale = Vector3.one;
            _pen.transform.localPosition = ParentPen.transform.localPosition;
            ParentPen.GetComponent<UIGrid>().enabled = true;
            _pen.transform.GetChild(2).GetComponent<UISprite>().spriteName = "pen" + _penCtl._numPen.ToString();
            if (_penCtl._numPen == 0)
            {
                _penCtl._gia = "0";
            }
            if (_penCtl._numPen == 1)
            {
                _penCtl._gia = "700";
            }
            if (_penCtl._numPen == 2)
            {
                _penCtl._gia = "900";
            }
            if (_penCtl._numPen == 3)
            {
                _penCtl._gia = "1000";
            }
        }
    }
}
