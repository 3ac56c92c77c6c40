using UnityEngine;

/// <summary>
/// Billboard that turns toward the main camera each frame; needs a camera tagged MainCamera at
/// start.
/// </summary>
public class lookatCam : MonoBehaviour {

    Transform cam;
	// Use this for initialization
	void Start () {
        cam = Camera.main.transform;
    }
	
	// Update is called once per frame
	void Update () {
        transform.LookAt(cam);
	}
}
