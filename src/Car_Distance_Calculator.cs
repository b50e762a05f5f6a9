/*
 * Each physics step, measures the player's distance to another car and shows it as a bar that is
 * full when they touch. If the player drifts too far or too close, a five-second warning coroutine
 * starts, and when it finishes it fails the level through GameManager's static fields. A shared
 * flag lets only one warning run at a time. Returning to the middle of the band stops both
 * warnings, hides their prompts and clears the flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Car_Distance_Calculator : MonoBehaviour
{
    public GameObject AI_Car;
    public GameObject Player;
    public Image Distance_Bar;
    public float Minimun_Distance;
    public GameObject LoosingTarget;
    public GameObject TargetWillDetectYou;
    bool Routine_Called = false;
    void Start ()
    {
		
	}

    void Update ()
    {
		
	}

    void FixedUpdate()
    {
        if (AI_Car != null)
        {
            float distans = Vector3.Distance(Player.transform.position, AI_Car.transform.position);

            // The fill is 1 at distance 0 and 0 at Minimun_Distance. With Minimun_Distance 100, a
            // gap of 90 gives 0.1, which starts LostTarget; a gap of 10 gives 0.9, which starts
            // NearTarget. Gaps beyond 100 come out negative, and Image.fillAmount clamps them to
            // 0.
            Distance_Bar.fillAmount = (1 - (distans / Minimun_Distance));
            // Routine_Called stays true until the fill is back inside 0.125 to 0.875, so a warning
            // starts only once per excursion out of the band.
            if (Distance_Bar.fillAmount < 0.125f && Routine_Called == false)
            {
                StartCoroutine("LostTarget");
                Routine_Called = true;
            }
            else if(Distance_Bar.fillAmount > 0.875f && Routine_Called == false)
            {
                StartCoroutine("NearTarget");
                Routine_Called = true;
            }
            if(Routine_Called == true && (Distance_Bar.fillAmount >= 0.125f && Distance_Bar.fillAmount <= 0.875f))
            {
                // These string stops work because both coroutines were started by the same string
                // names.
                StopCoroutine("LostTarget");
                StopCoroutine("NearTarget");
                LoosingTarget.SetActive(false);
                TargetWillDetectYou.SetActive(false);
                Routine_Called = false;
            }
        }

    }

    public IEnumerator LostTarget()
    {
        LoosingTarget.SetActive(true);
        yield return new WaitForSeconds(5);
        GameManager.LevelFailed_Cause = "He got away.";
        GameManager.Level_Failed = true;
    }

    public IEnumerator NearTarget()
    {
        TargetWillDetectYou.SetActive(true);
        // The cause is written before the wait, so it changes even if the player recovers in time;
        // Level_Failed is set only after the five seconds.
        GameManager.LevelFailed_Cause = "He got suspicious.";
        yield return new WaitForSeconds(5);
        GameManager.Level_Failed = true;
    }
}
