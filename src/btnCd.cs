/*
 * Turns an Image into a cooldown overlay for its parent Button. While the timer runs, the button
 * is disabled; afterward it is enabled only if the player has the energy and water it costs.
 * SetTimer(5) with a multiplier of 0.5 starts a 2.5-second cooldown.
 */
using UnityEngine;
using UnityEngine.UI;
public class btnCd : MonoBehaviour {

    public float timer;
    public float startTimer;
    public int water;
    public int energy;
    public PlayerController pl;
    public float CD_multiplier = 1f;
	// Use this for initialization
	void Start () {
        pl = GameObject.Find("GameManager").GetComponent<PlayerController>();
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (timer > 0)
        {
            // The image is never disabled here; it stays enabled and only looks empty once its
            // fill reaches 0.
            GetComponent<Image>().enabled = true;
            timer -= Time.deltaTime;
            transform.parent.GetComponent<Button>().interactable = false;
        }
        else if (pl.energyCurrent >= energy && pl.waterCurrent >= water)
        {
            transform.parent.GetComponent<Button>().interactable = true;
        }
        else
        {
            transform.parent.GetComponent<Button>().interactable = false;
        }
        // Fill goes from 1 down to 0, and is 0 before any cooldown.
        GetComponent<Image>().fillAmount = startTimer > 0 ? (timer / startTimer) : 0f;
	}
    public void SetTimer(int xTime)
    {
        startTimer = xTime * CD_multiplier;
        timer = startTimer;
    }
}
