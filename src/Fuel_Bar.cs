using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Target fuel drops by one every four seconds and the bar slides toward it. Failure comes when the
/// target reaches zero or goes below it.
/// </summary>
public class Fuel_Bar : MonoBehaviour
{
    public Image Fuel_Bar_Image;
    public float Total_Fuel;
    float Current_FillAmount;
    float Target_FillAmount;

    void Start ()
    {
        StartCoroutine("Fuel");
        // These fields are set after the coroutine is started, but its first wait means it reads
        // them only later.
        Current_FillAmount = Total_Fuel;
        Target_FillAmount = Total_Fuel;
	}

    // Update is called once per frame
    void Update ()
    {
        if (Target_FillAmount < Current_FillAmount)
        {
            // The slide is 0.01 per frame, so its speed depends on frame rate.
            Current_FillAmount -= 0.01f;
            Fuel_Bar_Image.fillAmount = (Current_FillAmount / Total_Fuel);
        }
    }

   public IEnumerator Fuel()
    {
       yield return new WaitForSeconds(4f);
       // A Total_Fuel that is not a whole number steps the target past zero, so below counts too.
       if(Target_FillAmount <= 0)
        {
            GameManager.LevelFailed_Cause = "You are too low on fuel";
            GameManager.Level_Failed = true;
        }
        else
        {
            Target_FillAmount -= 1;
            StartCoroutine("Fuel");
        }
    }
}
