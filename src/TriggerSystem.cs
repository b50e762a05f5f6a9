/*
 * Trigger volume that acts when a collider whose tag equals Tag enters. It either raises a win,
 * raises a loss with a cause, or toggles its object lists directly or through the fade. Optional
 * side effects on GameManager and on the entering object follow.
 */
using UnityEngine;

public class TriggerSystem : MonoBehaviour {
    public string Fade_Text;
    public GameObject[] ObjectsToActivate;
    public GameObject[] ObjectsToDeactivate;
    public string Tag;
    public bool ToDestroy;

    public bool WinTrigger;
    public bool LooseTrigger;

    public bool MakeChild;
    public bool RemoveChild;

    public bool StopPlayerMovement;
    public bool Use_Fade;

    public bool Activate_Gun;
    public bool Activate_Punch;

    public bool Call_OnEnemyDead;

    public string Level_Failed_Cause;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        // WinTrigger takes precedence over LooseTrigger. A losing trigger toggles its lists
        // directly and ignores Use_Fade.
        if(col.gameObject.tag==Tag)
        {
            if (WinTrigger)
            {
                GameManager.Level_Complete = true;
            }
            else if (LooseTrigger)
            {
                // An empty cause falls back to the default text; a null cause passes this check
                // and is copied as null.
                if (Level_Failed_Cause != string.Empty)
                {
                    GameManager.LevelFailed_Cause = Level_Failed_Cause;
                }
                else
                {
                    GameManager.LevelFailed_Cause = "You were roaming in irrelevant places.";
                }
                GameManager.Level_Failed = true;

                for (int i = 0; i < ObjectsToActivate.Length; i++)
                {
                    ObjectsToActivate[i].SetActive(true);
                }
                for (int i = 0; i < ObjectsToDeactivate.Length; i++)
                {
                    ObjectsToDeactivate[i].SetActive(false);
                }
            }
            else
            {
                if (Use_Fade) {

                    GameManager.Fade_Script.Fade_Func(ObjectsToActivate, ObjectsToDeactivate, Fade_Text);
                }

                else
                {
                   
                    for (int i = 0; i < ObjectsToActivate.Length; i++)
                    {
                        ObjectsToActivate[i].SetActive(true);
                    }
                    for (int i = 0; i < ObjectsToDeactivate.Length; i++)
                    {
                        ObjectsToDeactivate[i].SetActive(false);
                    }
                }
            }

            if(ToDestroy)
            {
               
                // Destroy takes effect only at the end of the frame, so the remaining steps below
                // still run.
                Destroy(gameObject);
            }

            if (MakeChild)
            {
                col.gameObject.transform.parent = gameObject.transform;
            }else if (RemoveChild)
            {
                col.gameObject.transform.parent = null;
            }

            // Every matching entry overwrites this flag, so a trigger without StopPlayerMovement
            // re-enables movement.
            GameManager.AllowMovement = !StopPlayerMovement;

            if (Activate_Gun)
            {
                GameManager.Current_Player.GetComponent<Character_Weapons>().Gun_Only();
            }

            if (Activate_Punch)
            {
                GameManager.Current_Player.GetComponent<Character_Weapons>().Punch_Only();
            }

            if(Call_OnEnemyDead)
            {
                // Requires an OnEnemyDead component on this same object.
                GetComponent<OnEnemyDead>().EnemyDead();
            }

        }
    }

}
