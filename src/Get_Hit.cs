/*
 * Every handler here, Start, Update, trigger and collision alike, is empty, so the component
 * reacts to nothing.
 */
using UnityEngine;

public class Get_Hit : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        
    }

    void OnTriggerEnter(Collider col)
    {

    }

    void OnCollisionEnter(Collision col)
    {

    }

}
