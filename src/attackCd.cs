using UnityEngine;

/// <summary>
/// Has no behaviour; adding it does nothing.
/// </summary>
public class attackCd : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
