/*
 * When the Player-tagged object enters while GameManager.IsCrouch is true, shows the stealth
 * button and, unless HideText is set, the sneak text; any exit by the player hides both. In the
 * Level_2 scene with isFirstLevel set, entering also stops movement and focuses the stealth
 * button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Stealth_Trigger : MonoBehaviour
{
    public bool isFirstLevel;
    public bool HideText;

    void OnTriggerEnter(Collider col)
    {
        // Crouch is read only on entry, so a player who crouches after entering sees nothing until
        // they leave and enter again.
        if (col.gameObject.tag == "Player" && GameManager.IsCrouch == true)
        {
            if ((SceneManager.GetActiveScene().name == "Level_2") && isFirstLevel == true)
            {
                GameManager.AllowMovement = false;
                GameManager.ChangeFoucs(GameManager.UC.Btn_Stealth);
            }
            if (HideText == false)
            {
                GameManager.Txt_Sneak(true);
            }

            GameManager.StealthButton(true);
        }
    }

     void OnTriggerExit(Collider col)
    {
        // Hides on any exit, so standing up inside first still leaves nothing showing.
        if (col.gameObject.tag == "Player")
        {
            GameManager.Txt_Sneak(false);
            GameManager.StealthButton(false);
        }
    }
}
