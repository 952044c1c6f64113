using UnityEngine;

/// <summary>
/// The game's state, on a bootstrap object that outlives scene changes. Coins, the chosen pen and
/// the best time of each level are kept in PlayerPrefs; the rest lasts for one run.
/// </summary>
public class Func : MonoBehaviour
{
    public static Func _instance;
    /// <summary>Level prefabs, indexed by level number.</summary>
    public GameObject[] _levelLoad;
    /// <summary>One screenshot slot per level number.</summary>
    public Sprite[] _tex;
    public AudioSource _music, _click, _star;
    public int LevelSelect, CountLine, RectX, RectY, CoinAfterGame;
    public float Time;
    public bool IsWin, IsCheck;
    public string NowPnlShow;

    private void Awake()
    {
        _instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public int Coin
    {
        get { return PlayerPrefs.GetInt("Coin"); }
        set { PlayerPrefs.SetInt("Coin", value); }
    }

    public int ChoicePen
    {
        get { return PlayerPrefs.GetInt("ChoicePen"); }
        set { PlayerPrefs.SetInt("ChoicePen", value); }
    }

    /// <summary>0 English, 1 Vietnamese, 2 Russian: the index into LanguageData's arrays.</summary>
    public int LanguageI
    {
        get
        {
            if (Application.systemLanguage == SystemLanguage.Vietnamese)
            {
                return 1;
            }
            if (Application.systemLanguage == SystemLanguage.Russian)
            {
                return 2;
            }
            return 0;
        }
    }

    /// <summary>0 while the level has no best time yet.</summary>
    public float _getTimeTheBest(int level)
    {
        return PlayerPrefs.GetFloat("TimeTheBest" + level);
    }

    public void _setTimeTheBest(float time, int level)
    {
        PlayerPrefs.SetFloat("TimeTheBest" + level, time);
    }

    public void _giamAm(float volume)
    {
        _music.volume = volume;
    }

    public void _buttonSound()
    {
        _click.Play();
    }

    public void _StarSound()
    {
        _star.Play();
    }
}
