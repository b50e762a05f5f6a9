using UnityEngine;

/// <summary>
/// Has no behaviour.
/// </summary>
public class Trigger_Obj : MonoBehaviour
{
    public Trigger_Obj()
    {

    }

    void Start ()
    {
		
	}

    void Update ()
    {
		
	}
}
