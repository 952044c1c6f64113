/*
 * Loads the prefab named Hint plus the level number from Resources, if one exists, and places it
 * under this object at zero offset and unit scale.
 */
using UnityEngine;

public class HintLoad : MonoBehaviour {
    
	void Start () {
		if(Resources.Load("Hint/Hint"+Func._instance.LevelSelect)==null) {
            return;
        }
        GameObject go = Instantiate(Resources.Load("Hint/Hint" + Func._instance.LevelSelect) as GameObject);
        go.transform.SetParent(this.transform);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
    }
}
