/*
 * Tracks one mission at a time, chosen by myMisId: 1 collects objects, 2 defeats animals and 0
 * means none. GetMission rolls a random target and reward and fills the UI texts. This class only
 * reads and resets the progress counters; it never raises them. Update redraws the progress each
 * frame, and when a counter reaches its target it marks the mission complete and calls SetMission,
 * which pays the reward into the GameManager on the same GameObject and clears the mission.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionManager : MonoBehaviour {
    public int myMisId;
    public int objectMax;
    public int objectCurrent;
    public int killMax;
    public int killCurrent;
    public int misCount;
    public Text misText;
    public Text misProgress;
    public Text misCountText;
    bool misCopmlite;
    public GameObject misWindow;
    public GameObject misBtn;

	// Use this for initialization
	void Start () {
        // Placeholder texts stay until GetMission fills them.
        misText.text = "Mission doesn't exist";
        misProgress.text = "?/?";
        misCountText.text = "0";
	}
    void Update()
    {
        if (myMisId == 1 && !misCopmlite)
        {
            misProgress.text = objectCurrent + "/" + objectMax;
            // For example, with objectMax 7, an objectCurrent of 7 completes the mission.
            if (objectCurrent >= objectMax)
            {
                misCopmlite = true;
                SetMission();
            }
        }
        if (myMisId == 2 && !misCopmlite)
        {
            misProgress.text = killCurrent + "/" + killMax;
            if (killCurrent >= killMax)
            {
                misCopmlite = true;
                SetMission();
            }
        }
    }
    /// <summary>
    /// Does nothing unless Update has just set misCopmlite, so an outside call with no finished
    /// mission changes nothing.
    /// </summary>
    public void SetMission()
    {
        if (misCopmlite)
        {
            if (myMisId == 1)
            {
                objectCurrent = 0;
                objectMax = 0;
            }
            else if (myMisId == 2)
            {
                killCurrent = 0;
                killMax = 0;
            }
            else if (myMisId == 3)
            {

            }
            // The same reward goes to both XP and xpCurrency, and a GameManager must sit on this
            // GameObject.
            GetComponent<GameManager>().playerInfo.XP += misCount;
            GetComponent<GameManager>().playerInfo.xpCurrency += misCount;
            misText.text = "No task";
            misProgress.text = "?/?";
            misCountText.text = "0";
            myMisId = 0;
            misCopmlite = false;
        }
    }
    public void GetMission(int id, string animalName)
    {
        // The sound plays even when id is 0.
        GameObject.Find("GameManager").GetComponent<PlayerController>().SoundPlay("soundMissionActive");
        myMisId = id;
        if (myMisId != 0)
        {
            if (myMisId == 1)
            {
                // The integer Range excludes its maximum, so the target is 5 to 10 objects and the
                // reward 500 to 1000.
                objectMax = UnityEngine.Random.Range(5, 11);
                misCount = objectMax * 100;
                misText.text = "Collected " + objectMax + " objects";
                misCountText.text = misCount.ToString();
            }
            else if (myMisId == 2)
            {
                // Gives 1 to 5 kills and a reward of 125 to 625.
                killMax = UnityEngine.Random.Range(1, 6);
                misCount = killMax * 125;
                misText.text = "Defent " + killMax + " " + animalName;
                misCountText.text = misCount.ToString();
            }
            else if (myMisId == 3)
            {
            }
        }
        else
        {
            // Only id 0 clears the counters; the texts are left as they were.
            killCurrent = 0;
            objectCurrent = 0;
        }
    }
}
