using UnityEngine;
using uCPf;

public class IconRotater : MonoBehaviour
{
	// Update is called once per frame
	void Update () {
		// Turns per frame, not per second: 12 degrees a second at 60 fps.
		transform.Rotate(0, 0, 0.2f);
	}
}
