using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mirrors the GameManager currency text every frame.
/// </summary>
public class imurroryou : MonoBehaviour {

    public GameManager gm;
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () {
        GetComponent<Text>().text = gm.CurrencyText.text;
	}
}
