using UnityEngine;

/// <summary>
/// Hides this object at start when the game mode is 0.
/// </summary>
public class iDontNeed : MonoBehaviour {
    public GameManager gm;
	// Use this for initialization
	void Start () {
        if (gm.playerInfo.GameMode == 0)
        {
            gameObject.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
