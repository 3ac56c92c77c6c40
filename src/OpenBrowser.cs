/*
 * Wraps Application.OpenURL in a public method that opens the given URL.
 */
using UnityEngine;


public class OpenBrowser : MonoBehaviour {

	public void OpenHTML (string url) {
		Application.OpenURL(url);
	}
}
