/*
 * Keeps PlayerController.inair in step with contact against layer 12 triggers: false while
 * touching one, true as soon as one is left.
 */
using UnityEngine;

public class airChecker : MonoBehaviour {
    public PlayerController pl;
	// Use this for initialization
	void Start () {
        pl = GameObject.Find("GameManager").GetComponent<PlayerController>();
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
    public void OnTriggerStay(Collider coll)
    {
        if (coll.gameObject.layer == 12)
        {
            pl.inair = false;
        }
    }
    /// <summary>
    /// Leaving one layer 12 collider while still inside another sets inair true until the next
    /// OnTriggerStay clears it.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.layer == 12)
        {
            pl.inair = true;
        }
    }
}
