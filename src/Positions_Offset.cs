using UnityEngine;

/// <summary>
/// Each time this object is enabled, the current player moves to its position.
/// </summary>
public class Positions_Offset : MonoBehaviour
{
    void OnEnable()
    {
        Player_Pos();
    }

    // Update is called once per frame
    void Update ()
    {
		
	}

    public void Player_Pos()
    {
        GameManager.Current_Player.transform.position = gameObject.transform.position;
    }
}
