/*
 * EnemyDead adds one to GameManager.EnemiesKilled, then shows and hides objects according to
 * per-object rules. It can also destroy the enemy, turn off its map marker, and fail or win the
 * level. Seven seconds later it strips the body of its collider, rigidbody, animator, nav agent
 * and every MonoBehaviour. Each entry in enableAfter and disableAfter pairs by index with the
 * object at the same position in its list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class OnEnemyDead : MonoBehaviour
{
    public int NoOfEnemies;
    public GameObject[] ObjectsToActivate;

    /// <summary>
    /// AllEnemyKilled waits for the shared kill count to equal GameManager.EnemiesToKill.
    /// NoOfEnemyKilled waits for it to equal this enemy's NoOfEnemies. ThisEnemyKilled acts at
    /// once.
    /// </summary>
    public enum EnabelAfter { AllEnemyKilled, ThisEnemyKilled, NoOfEnemyKilled }
    /// <summary>
    /// This array must be at least as long as ObjectsToActivate, because it is read with the same
    /// index.
    /// </summary>
    public EnabelAfter[] enableAfter;

    public GameObject[] ObjectsToDeActivate;

    public enum DisableAfter { AllEnemyKilled, ThisEnemyKilled, NoOfEnemyKilled }
    /// <summary>
    /// This array must be at least as long as ObjectsToDeActivate, for the same reason.
    /// </summary>
    public DisableAfter[] disableAfter;

    public int DestroyTime;

    public bool ToDestroy;

    public bool RemoveMarker;

    public bool LooseCondition;

    public bool WinCondition;

    

    void Start()
    {

    }

    void Update()
    {

    }

    public void EnemyDead()
    {
        // The increment comes first so the checks below include this death. With EnemiesToKill 3
        // and two kills already counted, this call makes 3 and the AllEnemyKilled entries switch.
        GameManager.EnemiesKilled += 1;
        for (int i = 0; i < ObjectsToActivate.Length; i++)
        {
            if (enableAfter[i] == EnabelAfter.AllEnemyKilled)
            {
                if (GameManager.EnemiesToKill == GameManager.EnemiesKilled)
                {
                    ObjectsToActivate[i].SetActive(true);
                }
            }
            else if (enableAfter[i] == EnabelAfter.NoOfEnemyKilled)
            {

                // This is an equality test, so it matches only on the one kill that brings the
                // count exactly to NoOfEnemies; later kills do not repeat it.
                if (GameManager.EnemiesKilled == NoOfEnemies)
                {
                    ObjectsToActivate[i].SetActive(true);
                }
            }
            else if (enableAfter[i] == EnabelAfter.ThisEnemyKilled)
            {
                ObjectsToActivate[i].SetActive(true);
            }


        }
        for (int i = 0; i < ObjectsToDeActivate.Length; i++)
        {

            if (disableAfter[i] == DisableAfter.AllEnemyKilled)
            {
                if (GameManager.EnemiesToKill == GameManager.EnemiesKilled)
                {
                    ObjectsToDeActivate[i].SetActive(false);
                }
            }
            else if (disableAfter[i] == DisableAfter.NoOfEnemyKilled)
            {

                if (GameManager.EnemiesKilled == NoOfEnemies)
                {
                    ObjectsToDeActivate[i].SetActive(false);
                }
            }
            else if (disableAfter[i] == DisableAfter.ThisEnemyKilled)
            {
                ObjectsToDeActivate[i].SetActive(false);
            }

        }
        if (ToDestroy == true)
        {
            // DestroyTime is in seconds. Below seven, the object is gone before WaitToDisable
            // resumes, which ends that coroutine.
            Destroy(gameObject, DestroyTime);
        }
        if (RemoveMarker == true)
        {
            if (GetComponent<MapMarker>())
            {
                GetComponent<MapMarker>().isActive = false;
            }
        }
        // Losing takes priority: with both flags set, only the failure is applied.
        if (LooseCondition == true)
        {
            GameManager.LevelFailed_Cause = "You donot need to kill him";
            GameManager.Level_Failed = true;
        }
        else if(WinCondition == true)
        {
            GameManager.Level_Complete = true;
        }
        StartCoroutine("WaitToDisable");
    }

    IEnumerator WaitToDisable()
    {
        yield return new WaitForSeconds(7f);
        // Each removal is guarded, so an enemy missing any of these components still reaches the
        // final loop.
        if(GetComponent<CapsuleCollider>() != null)
        {
            Destroy(GetComponent<CapsuleCollider>());
        }
        if (GetComponent<Rigidbody>() != null)
        {
            Destroy(GetComponent<Rigidbody>());
        }
        if (GetComponent<Animator>() != null)
        {
            Destroy(GetComponent<Animator>());
        }
        if (GetComponent<NavMeshAgent>() != null)
        {
            Destroy(GetComponent<NavMeshAgent>());
        }
        
        // GetComponents<MonoBehaviour> includes this script too, so OnEnemyDead is removed along
        // with the rest. Destroy takes effect after the current frame, so the loop still finishes.
        MonoBehaviour[] comps = GetComponents<MonoBehaviour>();
        foreach (Component comp in comps)
        {
            Destroy(comp);
        }
    }
}
