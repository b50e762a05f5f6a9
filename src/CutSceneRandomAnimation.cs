/*
 * Changes the Animator's integer parameter Counter to a random value from 1 to 4, never the same
 * as the current one. If Counter is 0 the new value is set at once; otherwise the coroutine waits
 * seven seconds first, then restarts itself, so the value keeps changing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CutSceneRandomAnimation : MonoBehaviour
{
    Animator Anim;

    int Previous;

	void Start ()
    {
        Anim = GetComponent<Animator>();

        StartCoroutine("Change_Anim");
    }

    void Update ()
    {

    }

    IEnumerator Change_Anim()
    {
        Previous = Anim.GetInteger("Counter");
        if(Previous == 0)
        {
            Anim.SetInteger("Counter", Random_Num(Previous));
        }
        else
        {
            yield return new WaitForSeconds(7f);
            Anim.SetInteger("Counter", Random_Num(Previous));

        }
        // After the first immediate set, Counter is never 0 again, so each later cycle waits seven
        // seconds.
        StartCoroutine("Change_Anim");
    }

    int Random_Num(int Previous)
    {
        // The integer Random.Range excludes its upper bound, so num is 1 to 4. A draw equal to
        // Previous simply draws again.
        int num = Random.Range(1, 5);
        if(num == Previous)
        {
            return Random_Num(Previous);
        }
        else
        {
            return num;
        }
    }
}
