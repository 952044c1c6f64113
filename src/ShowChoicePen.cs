/*
 * Gives this pen button's first child the btnChange sprite when numPen is the currently chosen
 * pen.
 */
using UnityEngine;

public class ShowChoicePen : MonoBehaviour
{
    public int numPen;
    void Start()
    {
        if (Func._instance.ChoicePen == numPen)
        {
            this.transform.GetChild(0).GetComponent<UISprite>().spriteName = "btnChange";
            
        }
    }
}
