/*
 * Each time the object is enabled, asks the shared Fade_ held by GameManager to fade while
 * swapping this object's activate and deactivate lists. For the last scene it also waits two
 * seconds, activates BombObj and destroys itself. If Change_Instructions is set, it replaces the
 * task text once through GameManager.Change_Task.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LHToolkit;
public class Fade_Call : MonoBehaviour
{
    public GameObject[] ObjectToActivate;
    public GameObject[] ObjectToDeactivate;
    public bool IsLastScene;
    public LHToolkit.LHContainer BombObj;

    public bool Change_Instructions = false;
    public string Text_Instruction;

    void OnEnable()
    {
        // Both branches start the same fade; the last-scene branch only adds the bomb coroutine.
        if(IsLastScene == false)
        {
            GameManager.Fade_Script.Fade_Func(ObjectToActivate, ObjectToDeactivate, string.Empty);
        }
        else
        {
            GameManager.Fade_Script.Fade_Func(ObjectToActivate, ObjectToDeactivate, string.Empty);
            StartCoroutine("WaitToFade");
        }
        if( Change_Instructions == true)
        {
            GameManager.Change_Task(Text_Instruction);
            // Cleared once used, so a later enable leaves a newer task as it is.
            Change_Instructions = false;
        }
    }

    void Update ()
    {
		
	}

    IEnumerator WaitToFade()
    {
        yield return new WaitForSeconds(2f);
        BombObj.Activate();
        // Destroying the object ends it, so the bomb sequence runs at most once.
        Destroy(gameObject);
    }
}
