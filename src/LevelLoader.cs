/*
 * Wraps Application.LoadLevel in a public method that loads a scene by name.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour {


	public void LoadLevel (string levelName) {
		Application.LoadLevel(levelName);
	}
}
