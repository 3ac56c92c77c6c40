using UnityEngine;

/// <summary>
/// Marker that follows its parent horizontally at its own height with a fixed 180-degree facing.
/// </summary>
public class iAmYourMarck : MonoBehaviour {
    Transform pl;
	// Use this for initialization
	void Start () {
        pl = transform.parent;
	}
	
	// Update is called once per frame
	void Update () {
        transform.position = new Vector3(pl.position.x, transform.position.y, pl.position.z);
        transform.eulerAngles = Vector3.up * 180f;
    }
}
