using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts TimeRemaining down once a second as mm : ss. Reaching zero fails the level.
/// </summary>
public class Timer : MonoBehaviour
{
    public Text Timer_Text;
    public int TimeRemaining;

    void OnEnable()
    {
        StartCoroutine("Timer_");
    }

    void Update ()
    {
		
	}

    IEnumerator Timer_()
    {
        // Example: 125 seconds shows "02 : 05".
        Timer_Text.text = (TimeRemaining / 60).ToString("00") + " : " + (TimeRemaining % 60).ToString("00");
        yield return new WaitForSeconds(1f);
        // The zero value is shown for a full second before failure, since the check follows the
        // wait.
        if(TimeRemaining <= 0)
        {
            GameManager.UC.InGame.SetActive(false);
            GameManager.LevelFailed_Cause = "Time's up";
            GameManager.Level_Failed = true;
            yield break;
        }
        else
        {
            TimeRemaining -= 1;
        }
        // Having failed the level, the timer ends above; it also stops once the game is over for
        // another reason, and keeps going otherwise.
        if(GameManager.GameOver == false)
        {
            StartCoroutine("Timer_");
        }
    }
}
