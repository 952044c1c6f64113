/*
 * Eases a horizontal panel strip so the child panel nearest _center lands on it whenever no drag
 * is active; _startDrag and _endDrag toggle that.
 */
using UnityEngine;

public class ScrollRect : MonoBehaviour
{
    public RectTransform _panel;
    public RectTransform _center;
    public RectTransform[] _pnl;
    private float[] distance;
    private bool _dragging;
    private int _pnlDis;
    private int minPnlNum;
    private void Start()
    {
        distance = new float[_pnl.Length];
        // Needs at least two panels; their x spacing, truncated to int, is taken as the step
        // between all panels.
        _pnlDis = (int)Mathf.Abs(_pnl[1].anchoredPosition.x - _pnl[0].anchoredPosition.x);
    }
    private void Update()
    {
        for (int i = 0; i < _pnl.Length; i++)
        {
            distance[i] = Mathf.Abs(_center.transform.position.x - _pnl[i].transform.position.x);
        }
        float minDX = Mathf.Min(distance);
        for (int i = 0; i < _pnl.Length; i++)
        {
            if (minDX == distance[i])
            {
                minPnlNum = i;
            }
        }
        if (!_dragging)
        {
            // Target is index times negative spacing: spacing 600 with panel 2 nearest eases
            // toward -1200, about a sixth of the gap per frame at 60 fps.
            LerpToBttn(minPnlNum * -_pnlDis);
        }
    }
    private void LerpToBttn(int position)
    {
        float val = Mathf.Lerp(_panel.anchoredPosition.x, position, Time.deltaTime * 10f);
        Vector2 newPos = new Vector2(val, _panel.anchoredPosition.y);
        _panel.anchoredPosition = newPos;
    }
    public void _startDrag()
    {
        _dragging = true;
    }
    public void _endDrag()
    {
        _dragging = false;
    }
}
