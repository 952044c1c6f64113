/*
 * Creates the IsTheFirstTime preference with 0 on first launch and leaves any existing value
 * alone.
 */
using UnityEngine;

public class IsTheFirstTimePlay : MonoBehaviour {
	
	void Start () {
        _isGameStartedForTheFirstTime();
	}
    void _isGameStartedForTheFirstTime() {
        if (!PlayerPrefs.HasKey("IsTheFirstTime")) {
            PlayerPrefs.SetInt("IsTheFirstTime", 0);
        }
    }
}
