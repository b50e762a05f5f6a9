/*
 * While the Player-tagged object is inside the trigger, shows the shackle button and, unless
 * HideText is set, the shackle text, all through GameManager statics. Leaving hides both. In the
 * Level_2 scene with isFirstLevel set, entering while the focus panel is hidden also stops
 * movement and focuses the shackle button.
 */
using UnityEngine;

public class Shackle_Trigger : MonoBehaviour
{
    public bool isFirstLevel;
    public bool HideText;

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            // Because of the FocusPanel check, entering while the focus is already up does not
            // focus the button again.
            if ((UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Level_2") && (GameManager.UC.FocusPanel.activeInHierarchy == false) && isFirstLevel == true)
            {
                GameManager.AllowMovement = false;
                GameManager.ChangeFoucs(GameManager.UC.Btn_Shackle);
            }
            if(HideText == false)
            {
                GameManager.Txt_Shackle(true);
            }
            
            GameManager.ShackleButton(true);
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            GameManager.Txt_Shackle(false);
            GameManager.ShackleButton(false);
        }
    }
}
