using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// StartFade makes the image on this object opaque; its alpha then falls to 0 over about a second.
/// </summary>
public class FadeRed : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		Image im = GetComponent<Image>();
		if (im.color.a > 0) {
			Color cc = im.color;
			cc.a -= Time.deltaTime;
			im.color = cc;
		}
	}

	public void StartFade () {
		Image im = GetComponent<Image>();
		Color cc = im.color;
		cc.a = 1f;
		im.color = cc;
	}
}
