/*
 * Spawns _numBall copies of the _ball prefab under this object, one per second, and shows each
 * frame how many are still to come.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InstanteBall : MonoBehaviour
{
    public GameObject _ball;
    public int _numBall;
    public UnityEngine.UI.Text _txt;
    private int count;
    private void Start()
    {
        count = _numBall;
        StartCoroutine(_delay());
    }
    private void Update()
    {
        _txt.text = count.ToString();
    }
    IEnumerator _delay()
    {
        for (int i = 0; i < _numBall; i++)
        {
            yield return new WaitForSeconds(1);
            GameObject Ball = Instantiate(_ball);
            Ball.transform.SetParent(transform);
            Ball.transform.localScale = new Vector2(10, 10);
            Ball.transform.localPosition = new Vector2(0, -28.6f);

            // count starts at _numBall and reaches zero after the last spawn, e.g. 3 balls show 3,
            // 2, 1, 0.
            count--;
        }
    }
}
