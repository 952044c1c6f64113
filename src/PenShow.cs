/*
 * Shows the chosen pen by naming the sprite pen plus Func.ChoicePen.
 */
using UnityEngine;

public class PenShow : MonoBehaviour {
	
	
	void Start () {
        GetComponent<UISprite>().spriteName = "pen" + Func._instance.ChoicePen;    
	}
}
