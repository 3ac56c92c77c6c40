using UnityEngine;

public class panpam : MonoBehaviour {
	Animation anim;
	public string[] nameAnim;
	// Use this for initialization
	void Start () {
		anim=GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update () {
		// A random nameAnim clip starts only once none of these four clips plays.
		if (!anim.IsPlaying ("idle0") && !anim.IsPlaying ("brrrr")&& !anim.IsPlaying ("kopito")&& !anim.IsPlaying ("idle")) {
			anim.CrossFade(nameAnim[Random.Range(0,nameAnim.Length)]);
				}
	}
}
