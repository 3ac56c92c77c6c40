/*
 * Shop entry for one horse skin chosen by id, plus paid colour changes. Both spend the
 * GameManager's xpCurrency and apply their result to the shared horseView material.
 */
using UnityEngine;
using uCPf;
using UnityEngine.UI;

public class viewBuy : MonoBehaviour {
	public Sprite[] spArray;
	public Texture[] textureArray;
	public Material horseView;
	public  int[] textureCount;
	public bool[] bought;
	public int id;
	public Image colorPicker;
	public int colorCount;
	public GameManager gm;
	public ColorPicker cP;
	public GameObject MyCoin;
	// Use this for initialization
	void Start () {
		GetComponent<Image>().sprite=spArray[id];
		// A saved CustomSkinCoin key marks an earlier purchase: the coin icon is hidden and the
		// price set to zero, so buying again costs nothing.
		if(PlayerPrefs.HasKey("CustomSkinCoin"+id)){MyCoin.SetActive(false);
			textureCount[id]=0;
		}
		}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void buyTexture(){
		if (!bought [id]) {
			if (gm.playerInfo.xpCurrency >= textureCount [id]) {
				gm.playerInfo.xpCurrency-=textureCount[id];
				horseView.mainTexture = textureArray [id];
				bought [id] = true;
				MyCoin.SetActive(false);
				textureCount[id]=0;
				PlayerPrefs.SetInt("CustomSkinCoin"+id,1);
				gm.GetComponent<PlayerController>().currentHair++;

			}
		} else {
			horseView.mainTexture=textureArray[id];
		}
	}
	public void buyColor(){
		// Charges only when the picked colour differs from the current one; for example, a
		// colorCount of 50 with 120 currency leaves 70.
		if (colorPicker.color != horseView.color) {
			if (gm.playerInfo.xpCurrency >= colorCount) {
				gm.playerInfo.xpCurrency-=colorCount;
			horseView.color = colorPicker.color;
				gm.GetComponent<PlayerController>().currentColor++;
			}
		}
	}
	public void resetColor(){
		if (colorPicker.color != horseView.color) {
			colorPicker.color=horseView.color;
			cP.color=horseView.color;
		} 
	}
}
