using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Draws the player's lines: press, drag and release make one line object tagged "Line" that
/// falls as a body. The MiniCam magnifier follows the pen while drawing. The world stays paused
/// until the first line; that line starts the countdown.
/// </summary>
public class LinePhysics : MonoBehaviour
{
    public MiniCam _miniCam;
    private List<Vector2> _points;

    void Start()
    {
        if (Func._instance.CountLine == 0)
        {
            Time.timeScale = 0;
        }
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            _points = new List<Vector2>();
            _miniCam._minCamActive();
        }
        if (_points == null)
        {
            return;
        }
        if (Input.GetMouseButton(0))
        {
            Vector2 posi = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (_points.Count == 0 || _points[_points.Count - 1] != posi)
            {
                _points.Add(posi);
            }
            _miniCam._minCamMove(posi);
        }
        if (Input.GetMouseButtonUp(0))
        {
            _miniCam._minCamHide();
            // A single click leaves one point, which draws nothing.
            if (_points.Count >= 2)
            {
                _drawLine();
            }
            _points = null;
        }
    }

    void _drawLine()
    {
        GameObject line = new GameObject("Line");
        line.tag = "Line";
        line.transform.SetParent(transform);
        LineRenderer render = line.AddComponent<LineRenderer>();
        render.positionCount = _points.Count;
        for (int i = 0; i < _points.Count; i++)
        {
            render.SetPosition(i, _points[i]);
        }
        line.AddComponent<EdgeCollider2D>().points = _points.ToArray();
        line.AddComponent<Rigidbody2D>();
        Func._instance.CountLine++;
        Func._instance.IsCheck = true;
        Time.timeScale = 1;
    }
}
