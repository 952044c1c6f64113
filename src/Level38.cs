/*
 * Resets static _count to 12 and shows it in _txt every frame.
 */
using UnityEngine;

public class Level38 : MonoBehaviour
{
    public static int _count;
    public UnityEngine.UI.Text _txt;

    void Start()
    {
        _count = 12;
        _txt.text = _count.ToString();
    }
    private void Update()
    {
        _txt.text = _count.ToString();
    }
}
