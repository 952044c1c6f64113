/*
 * Keeps three per-color counters starting at 10, shows them in labels, and decrements one,
 * refreshing its label, when its public method is called.
 */
using UnityEngine;

public class Level40 : MonoBehaviour
{
    public UnityEngine.UI.Text _txtGreen, _txtBlue, _txtRed;
    public int _countGreen = 10, _countBlue = 10, _countRed = 10;
    void Start()
    {
        _txtBlue.text = _countBlue.ToString();
        _txtGreen.text = _countGreen.ToString();
        _txtRed.text = _countRed.ToString();
    }
    /// <summary>
    /// There is no lower bound, so repeated calls go below zero.
    /// </summary>
    public void _countGreenBall()
    {
        _countGreen--;
        _txtGreen.text = _countGreen.ToString();
    }
    public void _countBlueBall()
    {
        _countBlue--;
        _txtBlue.text = _countBlue.ToString();
    }
    public void _countRedBall()
    {
        _countRed--;
        _txtRed.text = _countRed.ToString();
    }
}
