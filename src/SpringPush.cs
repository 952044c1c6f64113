/*
 * Scales a spring body vertically from this object's local y and, while something touches it and
 * the body is at scale 1 or below, starts a coroutine each frame that pushes the contacting
 * Rigidbody2D up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpringPush : MonoBehaviour
{
    private Collision2D _coli;
    private float maxY = 1.5f;
    private float minY = 0.5f;
    private float space;
    public Transform _body;
    private Rigidbody2D _rigi;
    private void Awake()
    {
        // space is the starting local y minus 0.6; from a start of 1.6 the scale is 1.1 there and
        // reaches 1 at y 1.5.
        space = transform.localPosition.y + 10 - 10.6f;
        _coli = null;
    }
    private void Update()
    {
        if (_coli != null)
        {
            if (_body.localScale.y <= 1f)
            {
                StartCoroutine(_push(_rigi, Vector3.up, 4, null, 0));
            }
        }
        _setSpring();
    }
    private void OnCollisionEnter2D(Collision2D other)
    {
        _coli = other;
        _rigi = _coli.gameObject.GetComponent<Rigidbody2D>();
    }
    private void OnCollisionExit2D(Collision2D other)
    {
        _coli = null;
        _rigi = null;
    }
    private void _setSpring()
    {
        float currentY = transform.localPosition.y;
        float percentY = (currentY - minY) / space;
        _body.localScale = new Vector3(1, percentY, 1);
    }
    public IEnumerator _push(Rigidbody2D _r, Vector3 dir, int count, GameObject destroys, float time)
    {
        yield return new WaitForSeconds(time);
        int x = 500;
        for (int i = 0; i < count; i++)
        {
            if (_r == null)
            {
                break;
            }
            _r.AddForce(dir * x, ForceMode2D.Force);
            // Forces shrink by 2·i after each step: with count 4 they are 500, 500, 498 and 494,
            // one per fixed update.
            x -= 2 * i;
            yield return new WaitForFixedUpdate();
        }
        if (destroys != null)
        {
            Destroy(destroys);
        }
        yield return null;
    }
}
