using UnityEngine;

/// <summary>
/// Turns the player to the nearest active enemy. The stealth and shackle moves also take that
/// enemy down and hide their own button and hint text.
/// </summary>
public class EnemyLookAt : MonoBehaviour
{
    public void Look_Enemy()
    {
        Nearest_Enemy();
    }

    public void Stealth_Look_Enemy()
    {
        Nearest_Enemy().GetComponent<OnEnemyDead>().EnemyDead();
        GameManager.StealthButton(false);
        GameManager.Txt_Sneak(false);
    }

    public void Shackle_Look_Enemy()
    {
        Nearest_Enemy().GetComponent<OnEnemyDead>().EnemyDead();
        GameManager.ShackleButton(false);
        GameManager.Txt_Shackle(false);
    }

    GameObject Nearest_Enemy()
    {
        GameObject Nearest = null;
        foreach (GameObject Enemy in GameObject.FindGameObjectsWithTag("Enemy"))
        {
            if (Nearest == null || Vector3.Distance(transform.position, Enemy.transform.position) < Vector3.Distance(transform.position, Nearest.transform.position))
            {
                Nearest = Enemy;
            }
        }
        transform.LookAt(Nearest.transform);
        return Nearest;
    }
}
