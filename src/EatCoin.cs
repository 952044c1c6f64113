/*
 * Destroys every Coin-tagged object entering this trigger and counts it; each frame the win flag
 * is raised once the count exactly equals _countWin.
 */
using UnityEngine;

public class EatCoin : MonoBehaviour
{
    public int _countWin;
    private int count;
    private void Update()
    {
        _win();
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Coin")
        {
            Destroy(other.gameObject);
            count++;
        }
    }
    private void _win()
    {
        if (count == _countWin)
        {
            Func._instance.IsWin = true;
        }
    }
}
