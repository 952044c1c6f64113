/*
 * Runs one pen entry in the shop. It shows the price and a Buy, Use or Using state, read from
 * PlayerPrefs keys named "Pen" plus the pen number. On click it buys or selects the pen. Selecting
 * restyles every other button tagged PenC, saves ownership, sets Func._instance.ChoicePen and
 * updates the preview sprite tagged imgPen. Ownership lives only in PlayerPrefs, where a missing
 * key reads as 0, meaning not owned.
 */
using UnityEngine;

public class btnPen : MonoBehaviour
{
    public int _numPen;

    public UISprite imgPen;

    public GameObject _text;

    public string _gia;
    public bool _isBuy;

    void Start()
    {
        // Pen 0 is marked as owned on every start, so it can always be selected. Its price shows
        // as Free, and the second child of _text, which priced pens keep visible, is hidden.
        PlayerPrefs.SetInt("Pen0", 1);
        if (_numPen == 0)
        {
            _text.transform.GetChild(0).GetComponent<UILabel>().text = LanguageData.Free[Func._instance.LanguageI];
            _text.transform.GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            _text.transform.GetChild(0).GetComponent<UILabel>().text = _gia;
        }

        // A value of 1 means owned, so the button offers Use; otherwise it offers Buy.
        if (PlayerPrefs.GetInt("Pen" + _numPen.ToString()) == 1)
        {
            transform.GetChild(0).GetChild(0).GetComponent<UILabel>().text = LanguageData.Use[Func._instance.LanguageI];
        }
        else
        {

            transform.GetChild(0).GetChild(0).GetComponent<UILabel>().text = LanguageData.Buy[Func._instance.LanguageI];
        }


        // For the chosen pen this overrides the label with Using and switches both sprites to the
        // selected look.
        if (Func._instance.ChoicePen == _numPen)
        {
            transform.GetChild(0).GetComponent<UISprite>().spriteName = "btnChange";
            transform.GetChild(0).GetChild(0).GetComponent<UILabel>().text = LanguageData.Using[Func._instance.LanguageI];
            GetComponent<UISprite>().spriteName = "imgChoice";
        }
    }

    public void click()
    {
        // _gia must parse as an integer. Example: with Coin 1200, _gia "1000" and the pen not
        // owned, Coin drops to 200 and the pen is saved as owned and chosen.
        if (Func._instance.Coin >= int.Parse(_gia) && PlayerPrefs.GetInt("Pen" + _numPen.ToString()) == 0)
        {
            Func._instance.Coin -= int.Parse(_gia);
            GameObject[] _penC = GameObject.FindGameObjectsWithTag("PenC");
            for (int i = 0; i < _penC.Length; i++)
            {
                // Other buttons go back to the unselected sprites and to Use or Buy according to
                // their own ownership key.
                if (_penC[i] != gameObject)
                {
                    _penC[i].transform.GetChild(0).GetComponent<UISprite>().spriteName = "btnSelect";
                    if (PlayerPrefs.GetInt("Pen" + _penC[i].GetComponent<btnPen>()._numPen) == 1)
                    {
                        _penC[i].transform.GetChild(0).GetChild(0).GetComponent<UILabel>().text = LanguageData.Use[Func._instance.LanguageI];

                    }
                    else
                    {
                        _penC[i].transform.GetChild(0).GetChild(0).GetComponent<UILabel>().text = LanguageData.Buy[Func._instance.LanguageI];

                    }
                    _penC[i].GetComponent<UISprite>().spriteName = "KhungPen";
                }

                transform.GetChild(0).GetComponent<UISprite>().spriteName = "btnChange";
                transform.GetChild(0).GetChild(0).GetComponent<UILabel>().text = LanguageData.Using[Func._instance.LanguageI];

                GetComponent<UISprite>().spriteName = "imgChoice";
                PlayerPrefs.SetInt("Pen" + _numPen.ToString(), 1);
                Func._instance.ChoicePen = _numPen;
                // The preview sprite name is "pen" plus the pen number, such as pen3. It is
                // updated only when a preview with that tag exists in the scene.
                if (GameObject.FindGameObjectWithTag("imgPen") != null)
                {
                    GameObject img = GameObject.FindGameObjectWithTag("imgPen");
                    img.GetComponent<UISprite>().spriteName = "pen" + Func._instance.ChoicePen.ToString();
                }

            }

            // Every label tagged txtCoin is refreshed, not just the first one found.
            GameObject[] txtCoin = GameObject.FindGameObjectsWithTag("txtCoin");
            for (int i = 0; i < txtCoin.Length; i++)
            {
                txtCoin[i].GetComponent<UILabel>().text = Func._instance.Coin.ToString();
            }

        }
        else if (Func._instance.Coin < 1000 && PlayerPrefs.GetInt("Pen" + _numPen.ToString()) == 0)
        {
            // Reached when the pen is not owned, its price was not affordable and fewer than 1000
            // coins are held. The coin label turns red and pulses, and _delay restores its colour
            // when the scale tween finishes. Example: Coin 1500 with _gia "2000" matches no
            // branch, so only the button sound plays.
            GameObject txtCoin = GameObject.FindGameObjectWithTag("txtCoin");
            txtCoin.GetComponent<TweenScale>().ResetToBeginning();
            txtCoin.GetComponent<TweenScale>().enabled = true;
            txtCoin.GetComponent<UILabel>().color = Color.red;
            txtCoin.GetComponent<TweenScale>().SetOnFinished(_delay);
        }

        else if (PlayerPrefs.GetInt("Pen" + _numPen.ToString()) == 1)
        {
            // An owned pen is selected without any charge, with the same restyling as a purchase.
            GameObject[] _penC = GameObject.FindGameObjectsWithTag("PenC");
            for (int i = 0; i < _penC.Length; i++)
            {
                if (_penC[i] != gameObject)
                {
                    _penC[i].transform.GetChild(0).GetComponent<UISprite>().spriteName = "btnSelect";

                    if (PlayerPrefs.GetInt("Pen" + _penC[i].GetComponent<btnPen>()._numPen) == 1)
                    {
                        _penC[i].transform.GetChild(0).GetChild(0).GetComponent<UILabel>().text = LanguageData.Use[Func._instance.LanguageI];

                    }
                    else
                    {
                        _penC[i].transform.GetChild(0).GetChild(0).GetComponent<UILabel>().text = LanguageData.Buy[Func._instance.LanguageI];

                    }
                    _penC[i].GetComponent<UISprite>().spriteName = "KhungPen";
                }

                transform.GetChild(0).GetComponent<UISprite>().spriteName = "btnChange";
                transform.GetChild(0).GetChild(0).GetComponent<UILabel>().text = LanguageData.Using[Func._instance.LanguageI];

                GetComponent<UISprite>().spriteName = "imgChoice";
                PlayerPrefs.SetInt("Pen" + _numPen.ToString(), 1);
                Func._instance.ChoicePen = _numPen;
                if (GameObject.FindGameObjectWithTag("imgPen") != null)
                {
                    GameObject img = GameObject.FindGameObjectWithTag("imgPen");
                    img.GetComponent<UISprite>().spriteName = "pen" + Func._instance.ChoicePen.ToString();
                }
            }
        }

        // The click sound plays whichever branch ran.
        Func._instance._buttonSound();
    }

    /// <summary>
    /// Restores the coin label to its normal colour after the red flash.
    /// </summary>
    public void _delay()
    {
        GameObject txtCoin = GameObject.FindGameObjectWithTag("txtCoin");
        txtCoin.GetComponent<UILabel>().color = new Color32(34, 69, 95, 255);
    }
}
