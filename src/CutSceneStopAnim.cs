/*
 * Starting when the scene begins, waits TimeToStop seconds and then sets this object's Animator
 * speed to zero, freezing the current pose.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CutSceneStopAnim : MonoBehaviour
{
    public float TimeToStop;

	void Start ()
    {
        StartCoroutine("StopAnim");
	}
	
	void Update ()
    {
		
	}

    public IEnumerator StopAnim()
    {
        yield return new WaitForSeconds(TimeToStop);
        transform.gameObject.GetComponent<Animator>().speed = 0;
    }
}
