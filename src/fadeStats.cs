/*
 * Fades the image's alpha at 1.1 per second, about 0.9 s from fully opaque. At zero, while sas is
 * above 0, it resets to opaque white and counts one flash down.
 */
using UnityEngine;
using UnityEngine.UI;

public class fadeStats : MonoBehaviour {
    public int sas = 0;
    Image im;
	// Use this for initialization
	void Start () {
        im = GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () {
        if (im.color.a > 0)
        {
            Color cc = im.color;
            cc.a -= Time.deltaTime * 1.1f;
            im.color = cc;
        }
        else
        {
            if (sas > 0)
            {
                im.color = new Color(1f, 1f, 1f, 1f);
                sas--;
            }
        }
    }
}
