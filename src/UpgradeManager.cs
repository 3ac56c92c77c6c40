/*
 * Runs the upgrade shop, paid for with gm.playerInfo.xpCurrency. It sells four stats (health,
 * water, agility, food), each capped at level 10, plus three one-time skills and a horn. Awake
 * loads the saved levels and flags and switches on what is already owned, and Update redraws the
 * bars and prices every frame. UpgradeButton, called from UI with a short code, checks the price,
 * takes the currency, raises the level or flag and then calls SavePP. SavePP writes everything to
 * PlayerPrefs, pushes the new maxima and damage multiplier onto the PlayerController on the same
 * object, and flushes to disk.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeManager : MonoBehaviour {
    public Image barHealthUpgrade;
    public Image barWaterUpgrade;
    public Image barAgilityUpgrade;
    public Image barFoodUpgrade;
    public int healthLvl;
    public int agilityLvl;
    public int foodLvl;
    public int waterLvl;
    public int healthCount;
    public int waterCount;
    public int agilityCount;
    public int foodCount;
    public Text healthCountText;
    public Text waterCountText;
    public Text agilityCountText;
    public Text foodCountText;
    int skillHeal = 0;
    int skillSwipe = 0;
    int skillSearch = 0;
    public int Horn = 0;

    public GameObject btnHeal;
    public GameObject btnSwipe;
    public GameObject btnSearch;
    public GameObject btnHornClose;
    public GameObject btnHornOpen;
    public GameObject textCoin;
    public GameObject HornObject;
    /// <summary>
    /// Taken from this GameObject in Awake before LoadPP; SavePP and every purchase depend on it.
    /// </summary>
    GameManager gm;
    public GameObject[] SkillsCostTexts;
    void Awake()
    {
        gm = GetComponent<GameManager>();

        LoadPP();
    }
    void LoadPP()
    {
        // GetInt without a default returns 0 for missing keys, so a new player starts at level 0
        // with nothing owned.
        healthLvl = PlayerPrefs.GetInt("healthLvl");
        agilityLvl = PlayerPrefs.GetInt("agilityLvl");
        foodLvl = PlayerPrefs.GetInt("foodLvl");
        waterLvl = PlayerPrefs.GetInt("waterLvl");
        skillHeal = PlayerPrefs.GetInt("skillHeal");
        skillSwipe = PlayerPrefs.GetInt("skillSwipe");
        skillSearch = PlayerPrefs.GetInt("skillSearch");
        Horn = PlayerPrefs.GetInt("horn");
        // Only the value 1 counts as owned; these buttons are switched on here but never off.
        if (skillHeal == 1)
        {
            btnHeal.SetActive(true);
        }
        if (skillSwipe == 1)
        {
            btnSwipe.SetActive(true);
        }
        if (skillSearch == 1)
        {
            btnSearch.SetActive(true);
        }
        // The horn object is set both ways, so it always matches the saved flag.
        if (Horn == 1)
        {
            HornObject.SetActive(true);
        }
        else
        {
            HornObject.SetActive(false);
        }
        SkillsCostTextDisabler();
    }
    public void SavePP()
    {
        PlayerPrefs.SetInt("healthLvl", healthLvl);
        PlayerPrefs.SetInt("agilityLvl", agilityLvl);
        PlayerPrefs.SetInt("foodLvl", foodLvl);
        PlayerPrefs.SetInt("waterLvl", waterLvl);
        PlayerPrefs.SetInt("skillHeal", skillHeal);
        PlayerPrefs.SetInt("skillSwipe", skillSwipe);
        PlayerPrefs.SetInt("skillSearch", skillSearch);
        PlayerPrefs.SetInt("horn", Horn);
        // Currency is saved together with the levels, so a purchase and its cost persist as one
        // step.
        PlayerPrefs.SetInt("xpCurrency", gm.playerInfo.xpCurrency);
        // Stat maxima are read back after the new levels are written; level 2 gives 100 + 200 = 300.
        GetComponent<PlayerController>().healthMax = 100 + 100 * PlayerPrefs.GetInt("healthLvl");
        GetComponent<PlayerController>().waterMax = 100 + 100 * PlayerPrefs.GetInt("waterLvl");
        GetComponent<PlayerController>().foodMax = 100 + 100 * PlayerPrefs.GetInt("foodLvl");
        GetComponent<PlayerController>().energyMax = 100 + 100 * PlayerPrefs.GetInt("agilityLvl");
        // With Skill_0_lvl 3 and the horn owned this is 1.3 * 2 = 2.6.
        GetComponent<PlayerController>().dmg_multiplier = (1f + PlayerPrefs.GetInt("Skill_0_lvl") / 10f) * (1+ PlayerPrefs.GetInt("horn", 0));

    // Writes to disk at once rather than waiting for the application to quit.
    PlayerPrefs.Save();
    }
    void Update()
    {
        // Once the horn is owned, its price label is hidden every frame.
        if (Horn == 1)
        {
            textCoin.SetActive(false);
        }
        // A bar fills as level / 10, so level 4 shows 0.4 and level 10 is full.
        barHealthUpgrade.fillAmount = healthLvl / 10f;
        barWaterUpgrade.fillAmount = waterLvl / 10f;
        barAgilityUpgrade.fillAmount = agilityLvl / 10f;
        barFoodUpgrade.fillAmount = foodLvl / 10f;
        // The price rises by 50 per level: level 0 costs 50, level 3 costs 200 and the last step
        // from 9 costs 500.
        healthCount = 50 + 50*healthLvl;
        waterCount = 50 + 50 * waterLvl;
        agilityCount = 50 + 50 * agilityLvl;
        foodCount = 50 + 50 * foodLvl;
        // At level 10 the price shows "bought", matching the cap checked in UpgradeButton.
        if (healthLvl < 10)
        {
            healthCountText.text = healthCount.ToString();
        }
        else
        {
            healthCountText.text = "bought";
        }
        if (waterLvl < 10)
        {
            waterCountText.text = waterCount.ToString();
        }
        else
        {
            waterCountText.text = "bought";
        }
        if (agilityLvl < 10)
        {
            agilityCountText.text = agilityCount.ToString();
        }
        else
        {
            agilityCountText.text = "bought";
        }
        if (foodLvl < 10)
        {
            foodCountText.text = foodCount.ToString();
        }
        else
        {
            foodCountText.text = "bought";
        }
    }
    /// <summary>
    /// Index 0 is heal, 1 swipe and 2 search; the array needs three entries once any skill is
    /// owned.
    /// </summary>
    void SkillsCostTextDisabler()
    {
        if (skillHeal == 1)
        {
            SkillsCostTexts[0].SetActive(false);
        }
        if (skillSwipe == 1)
        {
            SkillsCostTexts[1].SetActive(false);
        }
        if (skillSearch == 1)
        {
            SkillsCostTexts[2].SetActive(false);
        }
    }
    /// <summary>
    /// The codes are "hp", "wt", "ag", "fd", "s1", "s2", "s3" and "Horn"; any other string buys
    /// nothing and only reruns the cost-label check.
    /// </summary>
    public void UpgradeButton(string varName)
    {
        if (varName == "hp")
        {
            // For example, with healthLvl 2 the price is 150; with 200 currency, 150 is paid, the
            // level becomes 3 and SavePP sets healthMax to 400.
            if (healthLvl < 10 && gm.playerInfo.xpCurrency >= healthCount)
            {
                gm.playerInfo.xpCurrency -= healthCount;
                healthLvl++;
                // SavePP runs first so the refill uses the new maximum, not the old one.
                SavePP();
                GetComponent<PlayerController>().healthCurrent = GetComponent<PlayerController>().healthMax;
            }
        }
        if (varName == "wt")
        {
            if (waterLvl < 10 && gm.playerInfo.xpCurrency >= waterCount)
            {
                gm.playerInfo.xpCurrency -= waterCount;
                waterLvl++;
                SavePP();
                GetComponent<PlayerController>().waterCurrent = GetComponent<PlayerController>().waterMax;
            }
        }
        if (varName == "ag")
        {
            if (agilityLvl < 10 && gm.playerInfo.xpCurrency >= agilityCount)
            {
                gm.playerInfo.xpCurrency -= agilityCount;
                agilityLvl++;
                SavePP();
                GetComponent<PlayerController>().energyCurrent = GetComponent<PlayerController>().energyMax;
            }
        }
        if (varName == "fd")
        {
            if (foodLvl < 10 && gm.playerInfo.xpCurrency >= foodCount)
            {
                gm.playerInfo.xpCurrency -= foodCount;
                foodLvl++;
                SavePP();
                GetComponent<PlayerController>().foodCurrent = GetComponent<PlayerController>().foodMax;
            }
        }
        if (varName == "s1")
        {
            // Each skill needs player level 5 or more and can be bought only once; the prices are
            // 1000, 7000 and 3000.
            if (gm.playerInfo.PLEVEL >= 5 && skillHeal == 0 && gm.playerInfo.xpCurrency >= 1000)
            {
                gm.playerInfo.xpCurrency -= 1000;
                skillHeal = 1;
                btnHeal.SetActive(true);
                SavePP();
            }
        }
        if (varName == "s2")
        {
            if (gm.playerInfo.PLEVEL >= 5 && skillSwipe == 0 && gm.playerInfo.xpCurrency >= 7000)
            {
                gm.playerInfo.xpCurrency -= 7000;
                skillSwipe = 1;
                btnSwipe.SetActive(true);
                SavePP();
            }
        }
        if (varName == "s3")
        {
            if (gm.playerInfo.PLEVEL >= 5 && skillSearch == 0 && gm.playerInfo.xpCurrency >= 3000)
            {
                gm.playerInfo.xpCurrency -= 3000;
                skillSearch = 1;
                btnSearch.SetActive(true);
                SavePP();
            }
        }
        if (varName == "Horn" )
        {
            // Even an owned horn needs 200 currency to pass this check; in that case it is only
            // shown again and saved, with no charge.
            if (gm.playerInfo.xpCurrency >= 200)
            {
                if (Horn == 1)
                {
                    HornObject.SetActive(true);
                    SavePP();
                }
                else
                {
                    gm.playerInfo.xpCurrency -= 200;
                    textCoin.SetActive(false);
                    Horn = 1;
                    HornObject.SetActive(true);
                    SavePP();
                }
            }
        }
        // Runs after every call so a newly bought skill loses its cost label.
        SkillsCostTextDisabler();
    }
}
