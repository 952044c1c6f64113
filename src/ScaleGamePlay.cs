using UnityEngine;

public class ScaleGamePlay : MonoBehaviour
{
    public Vector2 _scaleOnRatio = new Vector2(0.1f, 0.1f);
    private Transform _myTran;
    private float withHeightRaito;
    private void Start()
    {
        _myTran = transform;
        _setScale();
    }
    private void _setScale()
    {
        withHeightRaito = ((float)Screen.width / (float)Screen.height) * (float)Screen.height;
        Debug.Log(withHeightRaito);
    }
}
