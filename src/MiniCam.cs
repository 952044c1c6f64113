/*
 * Toggles a mini camera, found as the first child in Start, together with an image, while
 * _khungMission always takes the opposite state; _minCamMove places the camera at a given x and y.
 */
using UnityEngine;

public class MiniCam : MonoBehaviour {
    Transform _minCam;
    public Transform _image;
    public GameObject _khungMission;
	// Use this for initialization
	void Start () {
        _minCam = transform.GetChild(0);
	}
    public void _minCamActive() {
        _minCam.gameObject.SetActive(true);
        _image.gameObject.SetActive(true);
        _khungMission.SetActive(false);
    }
    public void _minCamMove(Vector3 posi) {
        // z is pinned at -200 so the camera keeps the same depth wherever it moves.
        _minCam.localPosition = new Vector3(posi.x,posi.y,-200);
    }
    public void _minCamHide() {
        _minCam.gameObject.SetActive(false);
        _image.gameObject.SetActive(false);
        _khungMission.SetActive(true);
    }
}
