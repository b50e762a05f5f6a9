/*
 * DamageFull deactivates every object in Object_ToDeactivate, then sets GameManager's failure
 * cause and its Level_Failed flag, in that order.
 */
using UnityEngine;

public class Damage_Bar : MonoBehaviour
{
    public GameObject[] Object_ToDeactivate;

	void Start ()
    {
		
	}

	void Update ()
    {
		
	}

    void DamageFull()
    {
        for (int i = 0; i < Object_ToDeactivate.Length; i++)
        {
            Object_ToDeactivate[i].SetActive(false);
        }
        GameManager.LevelFailed_Cause = "Your car is wrecked";
        GameManager.Level_Failed = true;
    }
}
