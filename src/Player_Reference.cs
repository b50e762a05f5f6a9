/*
 * On enable, sets the GameManager's SelectedPlayer from whichever flag is true, checking
 * BigBrother first, then calls Select_Player. With neither flag set, the previous selection is
 * kept.
 */
using UnityEngine;

public class Player_Reference : MonoBehaviour
{
    public GameManager GM;
    public bool BigBrother;
    public bool SmallBrother;

    void OnEnable()
    {
        if(BigBrother == true)
        {
            GM.SelectedPlayer = GameManager.Players.BigBrother;
        }
        else if (SmallBrother == true)
        {
            GM.SelectedPlayer = GameManager.Players.SmallBrother;
        }


        GM.Select_Player();
    }
    void Update ()
    {
		
	}
}
