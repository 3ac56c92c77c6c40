using UnityEngine;

/// <summary>
/// The player's stats on the "GameManager" object; a new game starts full at 100 of each.
/// </summary>
public class PlayerController : MonoBehaviour {
	public float healthMax = 100;
	public float waterMax = 100;
	public float foodMax = 100;
	public float energyMax = 100;
	public float healthCurrent = 100;
	public float waterCurrent = 100;
	public float foodCurrent = 100;
	public float energyCurrent = 100;
	public float dmg_multiplier = 1;
	public bool inair;
	public int currentHorse;
	public int currentChild;
	public int currentHair;
	public int currentColor;

	/// <summary>
	/// Plays the AudioSource on the scene object named soundName.
	/// </summary>
	public void SoundPlay (string soundName) {
		GameObject.Find(soundName).GetComponent<AudioSource>().Play();
	}
}
