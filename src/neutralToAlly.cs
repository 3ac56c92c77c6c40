/*
 * Handles the player's horse interactions through its trigger sphere. Entering a neutral horse
 * offers recruitment, and entering an ally offers breeding, but only while the matching
 * GameManager allowance is at least one; otherwise a notice canvas is spawned. The trigger stores
 * the target and shows its button, and GetOverHere then applies the action. Afterwards the sphere
 * is switched off, and Update re-enables it once a 0.3-second timer runs out. Leaving either kind
 * of horse clears all targets and hides both buttons.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class neutralToAlly : MonoBehaviour {
	public GameObject btnGetAlly;
	public GameObject btnGetChild;
	GameObject ally;
	GameObject allyLover;
	float timer;
	GameObject misObj;
	public GameObject plGm;
	public GameObject hChild;
	public FadeRed fadeToSex;
	public GameObject textLvl;
	public GameObject allyConvas;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (timer > 0) {
			timer -= Time.deltaTime;
			GetComponent<SphereCollider> ().enabled = false;
		} else {
			if(!GetComponent<SphereCollider>().enabled)GetComponent<SphereCollider>().enabled = true;
		}
	}

	void OnTriggerEnter(Collider coll){
		if (coll.CompareTag ("neutral")) {
			// Recruitment needs allyAmount of at least one, and the neutral target replaces any
			// breeding target.
			if(plGm.GetComponent<GameManager>().playerInfo.allyAmount>=1){
			misObj=null;
			allyLover=null;
			ally=coll.gameObject;
			btnGetAlly.SetActive(true);
			}else{
				// Every level branch sets the same text, and with no allowance the notice canvas
				// is spawned at any level.
				if(plGm.GetComponent<GameManager>().playerInfo.PLEVEL<5){
					textLvl.GetComponent<Text>().text="Increase your herd points to recruit new horse";
				}
				if(plGm.GetComponent<GameManager>().playerInfo.PLEVEL<15 && plGm.GetComponent<GameManager>().playerInfo.PLEVEL>5){
					textLvl.GetComponent<Text>().text="Increase your herd points to recruit new horse";
				}
				if(plGm.GetComponent<GameManager>().playerInfo.PLEVEL<25 && plGm.GetComponent<GameManager>().playerInfo.PLEVEL>15){
					textLvl.GetComponent<Text>().text="Increase your herd points to recruit new horse";
				}
				if(plGm.GetComponent<GameManager>().playerInfo.PLEVEL<30 && plGm.GetComponent<GameManager>().playerInfo.PLEVEL>25){
					textLvl.GetComponent<Text>().text="Increase your herd points to recruit new horse";
				}
				if(plGm.GetComponent<GameManager>().playerInfo.PLEVEL<35 && plGm.GetComponent<GameManager>().playerInfo.PLEVEL>30){
					textLvl.GetComponent<Text>().text="Increase your herd points to recruit new horse";
				}
				if(plGm.GetComponent<GameManager>().playerInfo.PLEVEL<50 && plGm.GetComponent<GameManager>().playerInfo.PLEVEL>35){
					textLvl.GetComponent<Text>().text="Increase your herd points to recruit new horse";
				}
				Instantiate(allyConvas);	
			}
		}
		
		if (coll.CompareTag ("ally")) {
			// Breeding needs childAmount of at least one and a partner whose iFuckedWithYou flag
			// is still false, so each ally can breed only once.
			if(plGm.GetComponent<GameManager>().playerInfo.childAmount>=1){
			ally=null;
			misObj=null;
			if(!coll.gameObject.GetComponent<allyScript>().iFuckedWithYou){
			allyLover=coll.gameObject;
			btnGetChild.SetActive(true);
			}
			}else{
				if(!coll.GetComponent<allyScript>().iFuckedWithYou ){
					// Example: level 7 gives 7 % 3 = 1 and sets the text, while level 6 gives 0
					// and leaves the current text.
					if(plGm.GetComponent<GameManager>().playerInfo.PLEVEL%3>0){
						textLvl.GetComponent<Text>().text="Get higher level to breed";
					}
				Instantiate(allyConvas);
				}
			}
		}

	}

	void OnTriggerExit(Collider coll){
		if (coll.CompareTag ("neutral") ) {
			ally=null;
			misObj=null;
			allyLover=null;
			btnGetAlly.SetActive(false);
			btnGetChild.SetActive(false);
		}

		if (coll.CompareTag ("ally")) {
			ally=null;
			misObj=null;
			allyLover=null;
			btnGetAlly.SetActive(false);
			btnGetChild.SetActive(false);
		}
	}

	public void GetOverHere(){
		// A recruit target takes precedence, so the breeding branch runs only when no neutral
		// horse is targeted.
		if (ally != null) {
			if(plGm.GetComponent<GameManager>().playerInfo.allyAmount>=1){
			plGm.GetComponent<PlayerController>().currentHorse++;//inc info
			GetComponent<SphereCollider>().enabled=false;
			btnGetAlly.SetActive(false);
			btnGetChild.SetActive(false);
			timer=0.3f;
			// The recruit becomes an ally through its tag and flag, and its own sphere is enabled.
			ally.GetComponent<SphereCollider>().enabled=true;
			ally.tag="ally";
			ally.GetComponent<allyScript>().isAlly=true;
			// Counts one more ally and spends one recruitment allowance.
			plGm.GetComponent<GameManager>().playerInfo.MyAlly++;
				plGm.GetComponent<GameManager>().playerInfo.allyAmount--;
				FindObjectOfType<LANRIDORFlurry>().pSetEventStr("Player and another horse are good friends now");
			}
		} else {
			
			if(allyLover != null ){
			if(!allyLover.GetComponent<allyScript>().iFuckedWithYou && plGm.GetComponent<GameManager>().playerInfo.childAmount>=1){
			//inc info
			plGm.GetComponent<PlayerController>().currentChild++;//anak
			plGm.GetComponent<GameManager>().playerInfo.MyChildren++;//anak
			fadeToSex.GetComponent<Image>().enabled=true;
			StartCoroutine(fade());
			fadeToSex.StartFade();
			allyLover.GetComponent<allyScript>().iFuckedWithYou=true;
				// hChild is a template: it is set up as an ally with a larger capsule so that the
				// clone made below copies that state.
				hChild.GetComponent<allyScript>().iAmYourChild=true;
			hChild.GetComponent<allyScript>().isAlly=true;
			GetComponent<SphereCollider>().enabled=false;
			btnGetAlly.SetActive(false);
			btnGetChild.SetActive(false);
			timer=0.3f;//on cd
			hChild.GetComponent<SphereCollider>().enabled=true;
			hChild.GetComponent<CapsuleCollider>().radius=1.4f;
			hChild.GetComponent<CapsuleCollider>().center=new Vector3(0,1.7f,0.27f);
			hChild.tag="ally";


			// The clone appears 2 units along x and z from the partner, facing the same way.
			Instantiate(hChild, new Vector3(allyLover.transform.position.x+2, allyLover.transform.position.y, allyLover.transform.position.z+2), allyLover.transform.rotation);
			// Restores the template to its neutral settings after cloning.
			hChild.GetComponent<allyScript>().iAmYourChild=false;
				hChild.GetComponent<SphereCollider>().enabled=false;
			hChild.GetComponent<allyScript>().isAlly=false;
			hChild.GetComponent<CapsuleCollider>().radius=0.8f;
			hChild.GetComponent<CapsuleCollider>().center=new Vector3(0,0.86f,0.27f);
			hChild.tag="neutral";
				plGm.GetComponent<GameManager>().playerInfo.childAmount--;
				FindObjectOfType<LANRIDORFlurry>().pSetEventStr("Player get a new child");
			}
			}
		}
	}
	IEnumerator fade(){
		// Hides the fade overlay two seconds after breeding.
		yield return new WaitForSeconds (2f);
		fadeToSex.GetComponent<Image> ().enabled = false;
	}
}
