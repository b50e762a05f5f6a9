using UnityEngine;

/// <summary>
/// Snaps to Object_Ps each time it is enabled.
/// </summary>
public class Drop_Object : MonoBehaviour
{
    public Transform Object_Ps;

    void OnEnable()
    {
        transform.position = Object_Ps.transform.position;
    }

    // Update is called once per frame
    void Update ()
    {
		
	}
}
