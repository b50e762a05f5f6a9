/*
 * Switches the parent AI to chasing once a standing, Player-tagged collider stays in this trigger,
 * turning off the sneak text and stealth button first.
 */
using Invector;
using UnityEngine;

public class Backward_Vision : MonoBehaviour
{
    private v_AIController AIController;
    private bool Check_Player = true;
    // Start is called before the first frame update
    void Start()
    {
        // Expects a v_AIController on the parent object.
        AIController = transform.parent.GetComponent<v_AIController>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void FixedUpdate()
    {

    }
    void OnTriggerStay(Collider col)
    {

        if (Check_Player == true)
            if (col.gameObject.tag == "Player" && GameManager.IsCrouch == false)
            {

                GameManager.Txt_Sneak(false);
                GameManager.StealthButton(false);
                AIController.currentState = v_AIMotor.AIStates.Chase;
                // Latch, so the chase and UI change run only once.
                Check_Player = false;

            }
    }

}
