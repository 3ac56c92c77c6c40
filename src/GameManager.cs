using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's progress on the "GameManager" object: mode and currency from PlayerPrefs, and a level
/// that follows XP, giving herd and child points.
/// </summary>
public class GameManager : MonoBehaviour {
	public Text CurrencyText;
	public PlayerData playerInfo;

	[System.Serializable]
	public struct PlayerData
	{
		public int XP;
		public int xpCurrency;
		public int PLEVEL;
		public int GameMode;
		public int allyAmount;
		public int childAmount;
		public int MyAlly;
		public int MyChildren;
	}

	/// <summary>
	/// MenuManager saves the mode and UpgradeManager the currency; a new game is level 1 with no points.
	/// </summary>
	void Awake () {
		playerInfo.GameMode = PlayerPrefs.GetInt("GAMEMODE");
		playerInfo.xpCurrency = PlayerPrefs.GetInt("xpCurrency");
		playerInfo.PLEVEL = 1;
	}

	/// <summary>
	/// Every 1000 XP is a level; each level gained gives a herd point, and a child point when the new
	/// level is a multiple of 3.
	/// </summary>
	void Update () {
		while (playerInfo.PLEVEL < 1 + playerInfo.XP / 1000) {
			playerInfo.PLEVEL++;
			playerInfo.allyAmount++;
			if (playerInfo.PLEVEL % 3 == 0) {
				playerInfo.childAmount++;
			}
		}
		CurrencyText.text = playerInfo.xpCurrency.ToString();
	}
}
