using UnityEngine;

/// <summary>
/// An animal that allies fight while it is aggressive and alive.
/// </summary>
public class BotController : MonoBehaviour {
	public bool agressive;
	public float healthCurrent;
}
