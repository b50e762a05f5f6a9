/*
 * Turns on level buttons up to the saved LevelsUnlocked count, which defaults to 1. The count
 * rises by one on a reward, or to the full Levels length on request. Button i stands for level
 * i+1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelChecker : MonoBehaviour
{
    public GameObject[] Levels;
    public int LevelsUnlocked;
    void Awake()
    {
        LevelsUnlocked = PlayerPrefs.GetInt("LevelsUnlocked",1);
        for (int i = 0; i< PlayerPrefs.GetInt("LevelsUnlocked",1); i++)
        {
            Levels[i].GetComponent<Button>().interactable = true;
        }
    }

    public void RewardComplete()
    {
        // With 3 of 10 unlocked, the count becomes 4 and buttons 0 to 3 turn on; at 10 nothing
        // changes and no event is logged.
        if(LevelsUnlocked < Levels.Length)
        {
            PlayerPrefs.SetInt("LevelsUnlocked", (PlayerPrefs.GetInt("LevelsUnlocked",1)+1));
            LevelsUnlocked = PlayerPrefs.GetInt("LevelsUnlocked", 1);
            for (int i = 0; i < LevelsUnlocked; i++)
            {
                Levels[i].GetComponent<Button>().interactable = true;
            }
            Firebase.Analytics.FirebaseAnalytics.LogEvent
        ("ShowReward", "RewardGive", "RewardComplete");
        }
    }

    public void UnlockedAllLevels()
    {
        // Stores the full count, here and for the next load, so a later reward stays within Levels.
        PlayerPrefs.SetInt("LevelsUnlocked", Levels.Length);
        LevelsUnlocked = Levels.Length;
            for (int i = 0; i < Levels.Length; i++)
            {
                Levels[i].GetComponent<Button>().interactable = true;
            }
    }

}
