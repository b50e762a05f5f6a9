/*
 * Waits delay seconds in StartAnim, then plays this object's EasyTween; callers must run StartAnim
 * as a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimDelay : MonoBehaviour
{
    public float delay;

    void Start()
    {
        
    }

    
    void Update()
    {
        
    }

    public IEnumerator StartAnim()
    {
        yield return new WaitForSeconds(delay);
        GetComponent<EasyTween>().OpenCloseObjectAnimation();
    }
}
