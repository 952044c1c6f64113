/*
 * Logs a screen value once at start; (width / height) × height reduces to about the screen width,
 * e.g. 1920×1080 logs roughly 1920.
 */
using UnityEngine;

public class ScaleGamePlay : MonoBehaviour
{
    public Vector2 _scaleOnRatio = new Vector2(0.1f, 0.1f);
    private Transform _myTran;
    private float widthHeightRatio;
    private void Start()
    {
        _myTran = transform;
        _setScale();
    }
    private void _setScale()
    {
        widthHeightRatio = ((float)Screen.width / Screen.height) * Screen.height;
        Debug.Log(widthHeightRatio);
    }
}
