/*
 * Watches a v_AIController's currentHealth each frame. When health changes to a value between 0
 * and 20, both exclusive, it turns off the AI's aggression, zeroes its detection and lose-target
 * distances, shows Dialogues and hides Btns.
 */
using UnityEngine;

using Invector;

public class GetHealth : MonoBehaviour
{
    public v_AIController AI;
    float CurrentHealth;
    Animator AI_Anim;

    public GameObject Dialogues;
    public GameObject Btns;

	void Start ()
    {
        AI_Anim = GetComponent<Animator>();
        CurrentHealth = AI.currentHealth;
	}
	
	void Update ()
    {
        // Comparing against the cached value runs CheckHealth only on frames where health has
        // changed.
        if(AI.currentHealth != CurrentHealth)
        {
            CurrentHealth = AI.currentHealth;
            CheckHealth();
        }
	}

    void CheckHealth()
    {
        if(CurrentHealth < 20 && CurrentHealth > 0)
        {
            AI.agressive = false;
            AI.maxDetectDistance = 0f;
            AI.distanceToLostTarget = 0f;
            Dialogues.SetActive(true);
            Btns.SetActive(false);
        }
    }
}
