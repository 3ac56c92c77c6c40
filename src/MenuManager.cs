/*
 * Runs the main menu. On start it restores saved progress from PlayerPrefs, raises the stored
 * highest unlocked level when the saved current level is past it, and hides the lock overlays of
 * every level below that limit. It then shows either the mode panel or the level panel, depending
 * on a one-shot "lvls" flag that it clears again. The UI buttons call LoadLevel or LoadSurvival,
 * which write the game mode and level to PlayerPrefs, show the loading text and load the "game"
 * scene.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    public GameObject textLoading;
    public GameObject not;
    public PlayerData playerInfo;
    public GameObject modes;
    public GameObject lvls;
    public GameObject[] locked;

    [System.Serializable]
    public struct PlayerData
    {
        public int LevelCurrent;
        public int LevelEnded;
        public int LevelMax;
        public int GAMEMODE;
    }
    void SavePlayerData()
    {
        PlayerPrefs.SetInt("LevelCurrent", playerInfo.LevelCurrent);
        PlayerPrefs.SetInt("LevelEnded", playerInfo.LevelEnded);
        PlayerPrefs.SetInt("GAMEMODE", playerInfo.GAMEMODE);
    }
    public void LoadLevel(int levelID)
    {
        // Levels above MaxOpenLevel are ignored, and the limit is 1 when the key is absent; with
        // MaxOpenLevel 3, LoadLevel(4) does nothing.
        if (levelID <= PlayerPrefs.GetInt("MaxOpenLevel", 1))
        {
            PlayerPrefs.SetInt("lvls", 0);
            playerInfo.GAMEMODE = 0;
            playerInfo.LevelCurrent = levelID;
            SavePlayerData();
            textLoading.SetActive(true);
            Debug.Log("Level " + levelID + " loaded");
            Application.LoadLevel("game");
        }
    }
    public void LoadSurvival()
    {
        Debug.Log("SURVIVAL MODE ACTIVATED");
        playerInfo.GAMEMODE = 1;
        SavePlayerData();
        textLoading.SetActive(true);
        Application.LoadLevel("game");
    }
    void Start()
    {
        LoadPlayerData();
        int showLevels = PlayerPrefs.GetInt("lvls",0);
        if (showLevels == 0)
        {
            modes.SetActive(true);
            lvls.SetActive(false);
        }
        else
        {
            modes.SetActive(false);
            lvls.SetActive(true);
        }
        PlayerPrefs.SetInt("lvls", 0);
    }
    void LoadPlayerData()
    {
        // Keys that were never saved leave the inspector values in playerInfo untouched.
        if (PlayerPrefs.HasKey("LevelCurrent"))
        {
            playerInfo.LevelCurrent = PlayerPrefs.GetInt("LevelCurrent");
        }
        if (PlayerPrefs.HasKey("LevelEnded"))
        {
            playerInfo.LevelEnded = PlayerPrefs.GetInt("LevelEnded");
        }
        if (PlayerPrefs.HasKey("GAMEMODE"))
        {
            playerInfo.GAMEMODE = PlayerPrefs.GetInt("GAMEMODE");
        }
        int mol = PlayerPrefs.GetInt("MaxOpenLevel",1);
        // With a saved LevelCurrent of 4 and a stored limit of 3, mol becomes 4 and is written
        // back.
        if (playerInfo.LevelCurrent >= mol)
        {
            mol = playerInfo.LevelCurrent;
            PlayerPrefs.SetInt("MaxOpenLevel", mol);
        }
        // Index 0 is never touched; with mol 4, locked[1] to locked[3] are hidden, so the array
        // needs at least mol entries.
        for (int i = 1; i < mol; i++)
        {
            locked[i].SetActive(false);
        }
    }

    public void OpenGameURL(string sURL)
    {
        Application.OpenURL(sURL);
    }
}
